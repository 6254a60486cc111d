// The typed tables, rows and row events of DSQueue that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSQueue {
        public partial class tblConfig_AgentDataTable : DSYourSite.DSYourSiteTable<tblConfig_AgentRow> {
            public tblConfig_AgentDataTable() : base("tblConfig_Agent", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKMasterAgent", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "Last_Modified", typeof(System.DateTime), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "FKSite", typeof(System.Guid), "ExistsOnPBX", typeof(bool), "LastModifiedIdentity", typeof(string), "isActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsRealTime", typeof(bool), "IsEnabledForMitai", typeof(bool), "IsHotDesking", typeof(bool), "FKCOS", typeof(System.Guid), "FKCOR", typeof(System.Guid), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsExternalHotDeskUserEnabled", typeof(bool), "HotDeskUserExternalDialingPrefix", typeof(string), "HotDeskUserExternalNumber", typeof(string), "IsOffboardVoice", typeof(bool), "IntegratedSoftphonePassword", typeof(string), "FKGatewayMediaServer", typeof(System.Guid)) { }
            internal tblConfig_AgentDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKMasterAgentColumn => Columns["FKMasterAgent"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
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
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Agent.FKNodeColumn]; set => this[this.tabletblConfig_Agent.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Agent.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Agent.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Agent.PkeyColumn]; set => this[this.tabletblConfig_Agent.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Agent.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Agent.PkeyColumn] = Convert.DBNull;
            public System.Guid FKMasterAgent { get => (System.Guid)this[this.tabletblConfig_Agent.FKMasterAgentColumn]; set => this[this.tabletblConfig_Agent.FKMasterAgentColumn] = value; }
            public bool IsFKMasterAgentNull() => this.IsNull(this.tabletblConfig_Agent.FKMasterAgentColumn);
            public void SetFKMasterAgentNull() => this[this.tabletblConfig_Agent.FKMasterAgentColumn] = Convert.DBNull;
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_Agent.FKEmployeeColumn]; set => this[this.tabletblConfig_Agent.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_Agent.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_Agent.FKEmployeeColumn] = Convert.DBNull;
            public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblConfig_Agent.FKFailOverColumn]; set => this[this.tabletblConfig_Agent.FKFailOverColumn] = value; }
            public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_Agent.FKFailOverColumn);
            public void SetFKFailOverNull() => this[this.tabletblConfig_Agent.FKFailOverColumn] = Convert.DBNull;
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
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_Agent.FKSiteColumn]; set => this[this.tabletblConfig_Agent.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_Agent.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_Agent.FKSiteColumn] = Convert.DBNull;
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
            public tblConfig_AgentRow[] GettblConfig_AgentRows() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]);
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() => (tblConfig_AgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
            public tblAgentShiftRow[] GettblAgentShiftRows() => (tblAgentShiftRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgenttblAgentShift"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"]); }
            public tblConfig_AgentRow tblConfig_AgentRowParent { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_Agent_fk_constraint"]); }
            public tblConfig_EmployeeRow tblConfig_EmployeeRow { get => (tblConfig_EmployeeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"]); }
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
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() => (tblConfig_QueueAgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
            public tblAgentGroupShiftRow[] GettblAgentGroupShiftRows() => (tblAgentGroupShiftRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGrouptblAgentGroupShift"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]); }
        }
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
        public partial class tblConfig_EmployeeRow : DataRow {
            private tblConfig_EmployeeDataTable tabletblConfig_Employee;
            internal tblConfig_EmployeeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Employee = (tblConfig_EmployeeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Employee.PkeyColumn]; set => this[this.tabletblConfig_Employee.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Employee.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Employee.PkeyColumn] = Convert.DBNull;
            public string FirstName { get => (string)this[this.tabletblConfig_Employee.FirstNameColumn]; set => this[this.tabletblConfig_Employee.FirstNameColumn] = value; }
            public bool IsFirstNameNull() => this.IsNull(this.tabletblConfig_Employee.FirstNameColumn);
            public void SetFirstNameNull() => this[this.tabletblConfig_Employee.FirstNameColumn] = Convert.DBNull;
            public string LastName { get => (string)this[this.tabletblConfig_Employee.LastNameColumn]; set => this[this.tabletblConfig_Employee.LastNameColumn] = value; }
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
        public partial class tblConfig_QueueAgentGroupMembersRow : DataRow {
            private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
            internal tblConfig_QueueAgentGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueAgentGroupMembers = (tblConfig_QueueAgentGroupMembersDataTable)this.Table; }
            public System.Guid FKAgentGroup { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = value; }
            public bool IsFKAgentGroupNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn);
            public void SetFKAgentGroupNull() => this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = Convert.DBNull;
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = Convert.DBNull;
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
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow { get => (tblConfig_AgentGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]); }
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]); }
        }
        public partial class tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueAgentGroupMembers_OverflowTimeRow> {
            public tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable() : base("tblConfig_QueueAgentGroupMembers_OverflowTime", "FKQueueAgentGroupMembers", typeof(System.Guid), "OverFlowTime", typeof(int)) { }
            internal tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueAgentGroupMembersColumn => Columns["FKQueueAgentGroupMembers"];
            public DataColumn OverFlowTimeColumn => Columns["OverFlowTime"];
            public tblConfig_QueueAgentGroupMembers_OverflowTimeRow NewtblConfig_QueueAgentGroupMembers_OverflowTimeRow() => (tblConfig_QueueAgentGroupMembers_OverflowTimeRow)NewRow();
            public void AddtblConfig_QueueAgentGroupMembers_OverflowTimeRow(tblConfig_QueueAgentGroupMembers_OverflowTimeRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueAgentGroupMembers_OverflowTimeRow(tblConfig_QueueAgentGroupMembers_OverflowTimeRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_QueueAgentGroupMembers_OverflowTimeRow : DataRow {
            private tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable tabletblConfig_QueueAgentGroupMembers_OverflowTime;
            internal tblConfig_QueueAgentGroupMembers_OverflowTimeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueAgentGroupMembers_OverflowTime = (tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable)this.Table; }
            public System.Guid FKQueueAgentGroupMembers { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn] = value; }
            public bool IsFKQueueAgentGroupMembersNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn);
            public void SetFKQueueAgentGroupMembersNull() => this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn] = Convert.DBNull;
            public int OverFlowTime { get => (int)this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.OverFlowTimeColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.OverFlowTimeColumn] = value; }
            public bool IsOverFlowTimeNull() => this.IsNull(this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.OverFlowTimeColumn);
            public void SetOverFlowTimeNull() => this[this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.OverFlowTimeColumn] = Convert.DBNull;
        }
        public partial class tblConfig_QueueControlPlanDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueControlPlanRow> {
            public tblConfig_QueueControlPlanDataTable() : base("tblConfig_QueueControlPlan", "FKQueueToMonitor", typeof(System.Guid), "FKQueueToAffect", typeof(System.Guid), "Pkey", typeof(System.Guid), "DNToAffect", typeof(string), "XXSecToDelayOpen", typeof(int), "XXSecToDelayClose", typeof(string), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_QueueControlPlanDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueToMonitorColumn => Columns["FKQueueToMonitor"];
            public DataColumn FKQueueToAffectColumn => Columns["FKQueueToAffect"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DNToAffectColumn => Columns["DNToAffect"];
            public DataColumn XXSecToDelayOpenColumn => Columns["XXSecToDelayOpen"];
            public DataColumn XXSecToDelayCloseColumn => Columns["XXSecToDelayClose"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_QueueControlPlanRow NewtblConfig_QueueControlPlanRow() => (tblConfig_QueueControlPlanRow)NewRow();
            public void AddtblConfig_QueueControlPlanRow(tblConfig_QueueControlPlanRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueControlPlanRow(tblConfig_QueueControlPlanRow row) => Rows.Remove(row);
            public tblConfig_QueueControlPlanRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueControlPlanRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_QueueControlPlanRow : DataRow {
            private tblConfig_QueueControlPlanDataTable tabletblConfig_QueueControlPlan;
            internal tblConfig_QueueControlPlanRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueControlPlan = (tblConfig_QueueControlPlanDataTable)this.Table; }
            public System.Guid FKQueueToMonitor { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn]; set => this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = value; }
            public bool IsFKQueueToMonitorNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn);
            public void SetFKQueueToMonitorNull() => this[this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn] = Convert.DBNull;
            public System.Guid FKQueueToAffect { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn]; set => this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = value; }
            public bool IsFKQueueToAffectNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn);
            public void SetFKQueueToAffectNull() => this[this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.PkeyColumn]; set => this[this.tabletblConfig_QueueControlPlan.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_QueueControlPlan.PkeyColumn] = Convert.DBNull;
            public string DNToAffect { get => (string)this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn]; set => this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = value; }
            public bool IsDNToAffectNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.DNToAffectColumn);
            public void SetDNToAffectNull() => this[this.tabletblConfig_QueueControlPlan.DNToAffectColumn] = Convert.DBNull;
            public int XXSecToDelayOpen { get => (int)this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn]; set => this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn] = value; }
            public bool IsXXSecToDelayOpenNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn);
            public void SetXXSecToDelayOpenNull() => this[this.tabletblConfig_QueueControlPlan.XXSecToDelayOpenColumn] = Convert.DBNull;
            public string XXSecToDelayClose { get => (string)this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn]; set => this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn] = value; }
            public bool IsXXSecToDelayCloseNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn);
            public void SetXXSecToDelayCloseNull() => this[this.tabletblConfig_QueueControlPlan.XXSecToDelayCloseColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_QueueControlPlan.NameColumn]; set => this[this.tabletblConfig_QueueControlPlan.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_QueueControlPlan.NameColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn]; set => this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueControlPlan.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueControlPlan.CreatedByColumn]; set => this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueControlPlan.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueControlPlan.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn]; set => this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueControlPlan.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueControlPlan.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueControlPlan.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan.FKSiteColumn]; set => this[this.tabletblConfig_QueueControlPlan.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_QueueControlPlan.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_QueueControlPlan.FKSiteColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"]); }
            public tblConfig_QueueRow tblConfig_QueueRowBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"]); }
        }
        public partial class tblConfig_QueueControlPlan_DecisionTreeDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueControlPlan_DecisionTreeRow> {
            public tblConfig_QueueControlPlan_DecisionTreeDataTable() : base("tblConfig_QueueControlPlan_DecisionTree", "FKPlan", typeof(System.Guid), "FKVariableToEvaluate", typeof(int), "FKOperator", typeof(int), "ValueToEvaluate", typeof(int), "DecisionTreeLogical", typeof(int), "ConditionNumber", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueControlPlan_DecisionTreeDataTable(DataTable table) : base(table) { }
            public DataColumn FKPlanColumn => Columns["FKPlan"];
            public DataColumn FKVariableToEvaluateColumn => Columns["FKVariableToEvaluate"];
            public DataColumn FKOperatorColumn => Columns["FKOperator"];
            public DataColumn ValueToEvaluateColumn => Columns["ValueToEvaluate"];
            public DataColumn DecisionTreeLogicalColumn => Columns["DecisionTreeLogical"];
            public DataColumn ConditionNumberColumn => Columns["ConditionNumber"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_QueueControlPlan_DecisionTreeRow NewtblConfig_QueueControlPlan_DecisionTreeRow() => (tblConfig_QueueControlPlan_DecisionTreeRow)NewRow();
            public void AddtblConfig_QueueControlPlan_DecisionTreeRow(tblConfig_QueueControlPlan_DecisionTreeRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueControlPlan_DecisionTreeRow(tblConfig_QueueControlPlan_DecisionTreeRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_QueueControlPlan_DecisionTreeRow : DataRow {
            private tblConfig_QueueControlPlan_DecisionTreeDataTable tabletblConfig_QueueControlPlan_DecisionTree;
            internal tblConfig_QueueControlPlan_DecisionTreeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueControlPlan_DecisionTree = (tblConfig_QueueControlPlan_DecisionTreeDataTable)this.Table; }
            public System.Guid FKPlan { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn] = value; }
            public bool IsFKPlanNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn);
            public void SetFKPlanNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn] = Convert.DBNull;
            public int FKVariableToEvaluate { get => (int)this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn] = value; }
            public bool IsFKVariableToEvaluateNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn);
            public void SetFKVariableToEvaluateNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKVariableToEvaluateColumn] = Convert.DBNull;
            public int FKOperator { get => (int)this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn] = value; }
            public bool IsFKOperatorNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn);
            public void SetFKOperatorNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.FKOperatorColumn] = Convert.DBNull;
            public int ValueToEvaluate { get => (int)this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn] = value; }
            public bool IsValueToEvaluateNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn);
            public void SetValueToEvaluateNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ValueToEvaluateColumn] = Convert.DBNull;
            public int DecisionTreeLogical { get => (int)this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = value; }
            public bool IsDecisionTreeLogicalNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn);
            public void SetDecisionTreeLogicalNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.DecisionTreeLogicalColumn] = Convert.DBNull;
            public int ConditionNumber { get => (int)this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn] = value; }
            public bool IsConditionNumberNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn);
            public void SetConditionNumberNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ConditionNumberColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueControlPlan_DecisionTree.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_QueueGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueGroupRow> {
            public tblConfig_QueueGroupDataTable() : base("tblConfig_QueueGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsVirtual", typeof(bool), "IsUnified", typeof(bool), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_QueueGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsVirtualColumn => Columns["IsVirtual"];
            public DataColumn IsUnifiedColumn => Columns["IsUnified"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_QueueGroupRow NewtblConfig_QueueGroupRow() => (tblConfig_QueueGroupRow)NewRow();
            public void AddtblConfig_QueueGroupRow(tblConfig_QueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueGroupRow(tblConfig_QueueGroupRow row) => Rows.Remove(row);
            public tblConfig_QueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_QueueGroupRow : DataRow {
            private tblConfig_QueueGroupDataTable tabletblConfig_QueueGroup;
            internal tblConfig_QueueGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueGroup = (tblConfig_QueueGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_QueueGroup.PkeyColumn]; set => this[this.tabletblConfig_QueueGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_QueueGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_QueueGroup.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_QueueGroup.NameColumn]; set => this[this.tabletblConfig_QueueGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_QueueGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_QueueGroup.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_QueueGroup.ReportingColumn]; set => this[this.tabletblConfig_QueueGroup.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_QueueGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_QueueGroup.ReportingColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_QueueGroup.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn]; set => this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_QueueGroup.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_QueueGroup.Last_ModifiedColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueGroup.CreatedOnColumn]; set => this[this.tabletblConfig_QueueGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueGroup.CreatedByColumn]; set => this[this.tabletblConfig_QueueGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueGroup.ModifiedByColumn]; set => this[this.tabletblConfig_QueueGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsVirtual { get => (bool)this[this.tabletblConfig_QueueGroup.IsVirtualColumn]; set => this[this.tabletblConfig_QueueGroup.IsVirtualColumn] = value; }
            public bool IsIsVirtualNull() => this.IsNull(this.tabletblConfig_QueueGroup.IsVirtualColumn);
            public void SetIsVirtualNull() => this[this.tabletblConfig_QueueGroup.IsVirtualColumn] = Convert.DBNull;
            public bool IsUnified { get => (bool)this[this.tabletblConfig_QueueGroup.IsUnifiedColumn]; set => this[this.tabletblConfig_QueueGroup.IsUnifiedColumn] = value; }
            public bool IsIsUnifiedNull() => this.IsNull(this.tabletblConfig_QueueGroup.IsUnifiedColumn);
            public void SetIsUnifiedNull() => this[this.tabletblConfig_QueueGroup.IsUnifiedColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_QueueGroup.FKSiteColumn]; set => this[this.tabletblConfig_QueueGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_QueueGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_QueueGroup.FKSiteColumn] = Convert.DBNull;
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows() => (tblConfig_QueueGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers"]);
            public tblQueueGroupNowRow[] GettblQueueGroupNowRows() => (tblQueueGroupNowRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_QueueGrouptblQueueGroupNow"]);
        }
        public partial class tblConfig_QueueGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueGroupMembersRow> {
            public tblConfig_QueueGroupMembersDataTable() : base("tblConfig_QueueGroupMembers", "FKQueue", typeof(System.Guid), "FKQueueGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKQueueGroupColumn => Columns["FKQueueGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_QueueGroupMembersRow NewtblConfig_QueueGroupMembersRow() => (tblConfig_QueueGroupMembersRow)NewRow();
            public void AddtblConfig_QueueGroupMembersRow(tblConfig_QueueGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueGroupMembersRow(tblConfig_QueueGroupMembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_QueueGroupMembersRow : DataRow {
            private tblConfig_QueueGroupMembersDataTable tabletblConfig_QueueGroupMembers;
            internal tblConfig_QueueGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueGroupMembers = (tblConfig_QueueGroupMembersDataTable)this.Table; }
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_QueueGroupMembers.FKQueueColumn]; set => this[this.tabletblConfig_QueueGroupMembers.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_QueueGroupMembers.FKQueueColumn] = Convert.DBNull;
            public System.Guid FKQueueGroup { get => (System.Guid)this[this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn]; set => this[this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn] = value; }
            public bool IsFKQueueGroupNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn);
            public void SetFKQueueGroupNull() => this[this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_QueueGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"]); }
            public tblConfig_QueueGroupRow tblConfig_QueueGroupRow { get => (tblConfig_QueueGroupRow)this.GetParentRow(this.Table.ParentRelations["FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers"]); }
        }
        public partial class tblConfig_QueueSpectrumsDataTable : DSYourSite.DSYourSiteTable<tblConfig_QueueSpectrumsRow> {
            public tblConfig_QueueSpectrumsDataTable() : base("tblConfig_QueueSpectrums", "FKQueue", typeof(System.Guid), "FKSpectrumType", typeof(int), "ThreshHold1", typeof(int), "ThreshHold2", typeof(int), "ThreshHold3", typeof(int), "ThreshHold4", typeof(int), "ThreshHold5", typeof(int), "ThreshHold6", typeof(int), "ThreshHold7", typeof(int), "ThreshHold8", typeof(int), "ThreshHold9", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueSpectrumsDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKSpectrumTypeColumn => Columns["FKSpectrumType"];
            public DataColumn ThreshHold1Column => Columns["ThreshHold1"];
            public DataColumn ThreshHold2Column => Columns["ThreshHold2"];
            public DataColumn ThreshHold3Column => Columns["ThreshHold3"];
            public DataColumn ThreshHold4Column => Columns["ThreshHold4"];
            public DataColumn ThreshHold5Column => Columns["ThreshHold5"];
            public DataColumn ThreshHold6Column => Columns["ThreshHold6"];
            public DataColumn ThreshHold7Column => Columns["ThreshHold7"];
            public DataColumn ThreshHold8Column => Columns["ThreshHold8"];
            public DataColumn ThreshHold9Column => Columns["ThreshHold9"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_QueueSpectrumsRow NewtblConfig_QueueSpectrumsRow() => (tblConfig_QueueSpectrumsRow)NewRow();
            public void AddtblConfig_QueueSpectrumsRow(tblConfig_QueueSpectrumsRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueSpectrumsRow(tblConfig_QueueSpectrumsRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_QueueSpectrumsRow : DataRow {
            private tblConfig_QueueSpectrumsDataTable tabletblConfig_QueueSpectrums;
            internal tblConfig_QueueSpectrumsRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueSpectrums = (tblConfig_QueueSpectrumsDataTable)this.Table; }
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_QueueSpectrums.FKQueueColumn]; set => this[this.tabletblConfig_QueueSpectrums.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_QueueSpectrums.FKQueueColumn] = Convert.DBNull;
            public int FKSpectrumType { get => (int)this[this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn]; set => this[this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn] = value; }
            public bool IsFKSpectrumTypeNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn);
            public void SetFKSpectrumTypeNull() => this[this.tabletblConfig_QueueSpectrums.FKSpectrumTypeColumn] = Convert.DBNull;
            public int ThreshHold1 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold1Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold1Column] = value; }
            public bool IsThreshHold1Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold1Column);
            public void SetThreshHold1Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold1Column] = Convert.DBNull;
            public int ThreshHold2 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold2Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold2Column] = value; }
            public bool IsThreshHold2Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold2Column);
            public void SetThreshHold2Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold2Column] = Convert.DBNull;
            public int ThreshHold3 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold3Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold3Column] = value; }
            public bool IsThreshHold3Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold3Column);
            public void SetThreshHold3Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold3Column] = Convert.DBNull;
            public int ThreshHold4 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold4Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold4Column] = value; }
            public bool IsThreshHold4Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold4Column);
            public void SetThreshHold4Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold4Column] = Convert.DBNull;
            public int ThreshHold5 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold5Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold5Column] = value; }
            public bool IsThreshHold5Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold5Column);
            public void SetThreshHold5Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold5Column] = Convert.DBNull;
            public int ThreshHold6 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold6Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold6Column] = value; }
            public bool IsThreshHold6Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold6Column);
            public void SetThreshHold6Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold6Column] = Convert.DBNull;
            public int ThreshHold7 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold7Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold7Column] = value; }
            public bool IsThreshHold7Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold7Column);
            public void SetThreshHold7Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold7Column] = Convert.DBNull;
            public int ThreshHold8 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold8Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold8Column] = value; }
            public bool IsThreshHold8Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold8Column);
            public void SetThreshHold8Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold8Column] = Convert.DBNull;
            public int ThreshHold9 { get => (int)this[this.tabletblConfig_QueueSpectrums.ThreshHold9Column]; set => this[this.tabletblConfig_QueueSpectrums.ThreshHold9Column] = value; }
            public bool IsThreshHold9Null() => this.IsNull(this.tabletblConfig_QueueSpectrums.ThreshHold9Column);
            public void SetThreshHold9Null() => this[this.tabletblConfig_QueueSpectrums.ThreshHold9Column] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_QueueSpectrums.CreatedOnColumn]; set => this[this.tabletblConfig_QueueSpectrums.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_QueueSpectrums.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_QueueSpectrums.CreatedByColumn]; set => this[this.tabletblConfig_QueueSpectrums.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_QueueSpectrums.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_QueueSpectrums.ModifiedOnColumn]; set => this[this.tabletblConfig_QueueSpectrums.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_QueueSpectrums.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn]; set => this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_QueueSpectrums.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn]; set => this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_QueueSpectrums.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_QueueSpectrums.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"]); }
        }
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "Pkey", typeof(System.Guid), "NodeID", typeof(int), "Name", typeof(string), "LastModified", typeof(System.DateTime), "IPAddress", typeof(string), "IPPort", typeof(int), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "IgnoreAllAgentSecondaryLines", typeof(bool), "FKNodeType", typeof(int), "FKSite", typeof(System.Guid), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "BindToThisIPOnly", typeof(bool), "FKClusterName", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "MediaServerController", typeof(int), "UserName", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "DefaultCOR", typeof(int), "PrefixDigits", typeof(string), "PostfixDigits", typeof(string), "FkCountry", typeof(System.Guid), "FkAreaCode", typeof(System.Guid), "MinimumDigits", typeof(int), "MaximumDigits", typeof(int), "IsLicensedForVoice", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "CallRecorderType", typeof(string), "AgentRingingStateTime", typeof(int), "OutboundDialingPrefix", typeof(string), "CallRecorderConnectionInfo", typeof(string), "SilentMonitor", typeof(string), "IsHistorical", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "MisyncSkipSync", typeof(bool), "MisyncLastSyncTime", typeof(System.DateTime), "EnabledForAlarms", typeof(bool), "AllowAgentPreview", typeof(bool), "ReplyTemplateLocation", typeof(string), "DataAlarmTimeOutMinutes", typeof(int), "FKSchedule", typeof(System.Guid), "IsTraceReportingEnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "RingtoneAudioFile", typeof(string), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "SubnetMask", typeof(string), "FKAgentGreetingWorkflow", typeof(System.Guid), "MediaState", typeof(int), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "EnableManualSummary", typeof(bool), "EnableMaintenanceSummary", typeof(bool)) { }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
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
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn DateAssignedColumn => Columns["DateAssigned"];
            public DataColumn CallCosting_DefaultCarrierPlanIDColumn => Columns["CallCosting_DefaultCarrierPlanID"];
            public DataColumn BindToThisIPOnlyColumn => Columns["BindToThisIPOnly"];
            public DataColumn FKClusterNameColumn => Columns["FKClusterName"];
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
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = Convert.DBNull;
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
            public System.Guid FKClusterName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value; }
            public bool IsFKClusterNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn);
            public void SetFKClusterNameNull() => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = Convert.DBNull;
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
            public tblConfig_QueueRow[] GettblConfig_QueueRows() => (tblConfig_QueueRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]);
            public tblConfig_AgentRow[] GettblConfig_AgentRowsBytblEnterpriseConfig_Node_tblConfig_Agent() => (tblConfig_AgentRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Agent"]);
            public tblConfig_AgentGroupRow[] GettblConfig_AgentGroupRowsBytblEnterpriseConfig_Node_tblConfig_AgentGroup() => (tblConfig_AgentGroupRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"]);
        }
        public partial class tblQueueNowDataTable : DSYourSite.DSYourSiteTable<tblQueueNowRow> {
            public tblQueueNowDataTable() : base("tblQueueNow", "Pkey", typeof(System.Guid)) { }
            internal tblQueueNowDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblQueueNowRow NewtblQueueNowRow() => (tblQueueNowRow)NewRow();
            public void AddtblQueueNowRow(tblQueueNowRow row) => Rows.Add(row);
            public void RemovetblQueueNowRow(tblQueueNowRow row) => Rows.Remove(row);
            public tblQueueNowRow FindByPkey(System.Guid Pkey) => (tblQueueNowRow)Rows.Find(Pkey);
        }
        public partial class tblQueueNowRow : DataRow {
            private tblQueueNowDataTable tabletblQueueNow;
            internal tblQueueNowRow(DataRowBuilder rb) : base(rb) { this.tabletblQueueNow = (tblQueueNowDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblQueueNow.PkeyColumn]; set => this[this.tabletblQueueNow.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblQueueNow.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblQueueNow.PkeyColumn] = Convert.DBNull;
            public tblAgentGroupShiftRow[] GettblAgentGroupShiftRows() => (tblAgentGroupShiftRow[])this.GetChildRows(this.Table.ChildRelations["tblQueueNowtblAgentGroupShift"]);
        }
        public partial class tblQueueGroupNowDataTable : DSYourSite.DSYourSiteTable<tblQueueGroupNowRow> {
            public tblQueueGroupNowDataTable() : base("tblQueueGroupNow", "Pkey", typeof(System.Guid)) { }
            internal tblQueueGroupNowDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblQueueGroupNowRow NewtblQueueGroupNowRow() => (tblQueueGroupNowRow)NewRow();
            public void AddtblQueueGroupNowRow(tblQueueGroupNowRow row) => Rows.Add(row);
            public void RemovetblQueueGroupNowRow(tblQueueGroupNowRow row) => Rows.Remove(row);
            public tblQueueGroupNowRow FindByPkey(System.Guid Pkey) => (tblQueueGroupNowRow)Rows.Find(Pkey);
        }
        public partial class tblQueueGroupNowRow : DataRow {
            private tblQueueGroupNowDataTable tabletblQueueGroupNow;
            internal tblQueueGroupNowRow(DataRowBuilder rb) : base(rb) { this.tabletblQueueGroupNow = (tblQueueGroupNowDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblQueueGroupNow.PkeyColumn]; set => this[this.tabletblQueueGroupNow.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblQueueGroupNow.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblQueueGroupNow.PkeyColumn] = Convert.DBNull;
            public tblConfig_QueueGroupRow tblConfig_QueueGroupRow { get => (tblConfig_QueueGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_QueueGrouptblQueueGroupNow"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueueGrouptblQueueGroupNow"]); }
        }
        public partial class tblQueueByPeriodDataTable : DSYourSite.DSYourSiteTable<tblQueueByPeriodRow> {
            public tblQueueByPeriodDataTable() : base("tblQueueByPeriod", "Pkey", typeof(System.Guid)) { }
            internal tblQueueByPeriodDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblQueueByPeriodRow NewtblQueueByPeriodRow() => (tblQueueByPeriodRow)NewRow();
            public void AddtblQueueByPeriodRow(tblQueueByPeriodRow row) => Rows.Add(row);
            public void RemovetblQueueByPeriodRow(tblQueueByPeriodRow row) => Rows.Remove(row);
            public tblQueueByPeriodRow FindByPkey(System.Guid Pkey) => (tblQueueByPeriodRow)Rows.Find(Pkey);
        }
        public partial class tblQueueByPeriodRow : DataRow {
            private tblQueueByPeriodDataTable tabletblQueueByPeriod;
            internal tblQueueByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblQueueByPeriod = (tblQueueByPeriodDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblQueueByPeriod.PkeyColumn]; set => this[this.tabletblQueueByPeriod.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblQueueByPeriod.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblQueueByPeriod.PkeyColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_QueuetblQueueByPeriod"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueuetblQueueByPeriod"]); }
        }
        public partial class tblQueueTotalDataTable : DSYourSite.DSYourSiteTable<tblQueueTotalRow> {
            public tblQueueTotalDataTable() : base("tblQueueTotal", "Pkey", typeof(System.Guid)) { }
            internal tblQueueTotalDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblQueueTotalRow NewtblQueueTotalRow() => (tblQueueTotalRow)NewRow();
            public void AddtblQueueTotalRow(tblQueueTotalRow row) => Rows.Add(row);
            public void RemovetblQueueTotalRow(tblQueueTotalRow row) => Rows.Remove(row);
            public tblQueueTotalRow FindByPkey(System.Guid Pkey) => (tblQueueTotalRow)Rows.Find(Pkey);
        }
        public partial class tblQueueTotalRow : DataRow {
            private tblQueueTotalDataTable tabletblQueueTotal;
            internal tblQueueTotalRow(DataRowBuilder rb) : base(rb) { this.tabletblQueueTotal = (tblQueueTotalDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblQueueTotal.PkeyColumn]; set => this[this.tabletblQueueTotal.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblQueueTotal.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblQueueTotal.PkeyColumn] = Convert.DBNull;
            public tblConfig_QueueRow tblConfig_QueueRow { get => (tblConfig_QueueRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_QueuetblQueueTotal"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_QueuetblQueueTotal"]); }
        }
        public partial class tblAgentShiftDataTable : DSYourSite.DSYourSiteTable<tblAgentShiftRow> {
            public tblAgentShiftDataTable() : base("tblAgentShift", "Pkey", typeof(System.Guid), "PKGroup", typeof(string), "PKQueue", typeof(string)) { }
            internal tblAgentShiftDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PKGroupColumn => Columns["PKGroup"];
            public DataColumn PKQueueColumn => Columns["PKQueue"];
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
            public string PKGroup { get => (string)this[this.tabletblAgentShift.PKGroupColumn]; set => this[this.tabletblAgentShift.PKGroupColumn] = value; }
            public bool IsPKGroupNull() => this.IsNull(this.tabletblAgentShift.PKGroupColumn);
            public void SetPKGroupNull() => this[this.tabletblAgentShift.PKGroupColumn] = Convert.DBNull;
            public string PKQueue { get => (string)this[this.tabletblAgentShift.PKQueueColumn]; set => this[this.tabletblAgentShift.PKQueueColumn] = value; }
            public bool IsPKQueueNull() => this.IsNull(this.tabletblAgentShift.PKQueueColumn);
            public void SetPKQueueNull() => this[this.tabletblAgentShift.PKQueueColumn] = Convert.DBNull;
            public tblConfig_AgentRow tblConfig_AgentRow { get => (tblConfig_AgentRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgenttblAgentShift"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgenttblAgentShift"]); }
        }
        public partial class tblAgentGroupShiftDataTable : DSYourSite.DSYourSiteTable<tblAgentGroupShiftRow> {
            public tblAgentGroupShiftDataTable() : base("tblAgentGroupShift", "Pkey", typeof(System.Guid), "PKQueue", typeof(string)) { }
            internal tblAgentGroupShiftDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PKQueueColumn => Columns["PKQueue"];
            public tblAgentGroupShiftRow NewtblAgentGroupShiftRow() => (tblAgentGroupShiftRow)NewRow();
            public void AddtblAgentGroupShiftRow(tblAgentGroupShiftRow row) => Rows.Add(row);
            public void RemovetblAgentGroupShiftRow(tblAgentGroupShiftRow row) => Rows.Remove(row);
            public tblAgentGroupShiftRow FindByPkey(System.Guid Pkey) => (tblAgentGroupShiftRow)Rows.Find(Pkey);
        }
        public partial class tblAgentGroupShiftRow : DataRow {
            private tblAgentGroupShiftDataTable tabletblAgentGroupShift;
            internal tblAgentGroupShiftRow(DataRowBuilder rb) : base(rb) { this.tabletblAgentGroupShift = (tblAgentGroupShiftDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblAgentGroupShift.PkeyColumn]; set => this[this.tabletblAgentGroupShift.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblAgentGroupShift.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblAgentGroupShift.PkeyColumn] = Convert.DBNull;
            public string PKQueue { get => (string)this[this.tabletblAgentGroupShift.PKQueueColumn]; set => this[this.tabletblAgentGroupShift.PKQueueColumn] = value; }
            public bool IsPKQueueNull() => this.IsNull(this.tabletblAgentGroupShift.PKQueueColumn);
            public void SetPKQueueNull() => this[this.tabletblAgentGroupShift.PKQueueColumn] = Convert.DBNull;
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow { get => (tblConfig_AgentGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGrouptblAgentGroupShift"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGrouptblAgentGroupShift"]); }
            public tblQueueNowRow tblQueueNowRow { get => (tblQueueNowRow)this.GetParentRow(this.Table.ParentRelations["tblQueueNowtblAgentGroupShift"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblQueueNowtblAgentGroupShift"]); }
        }
        public partial class tblConfig_Attributes_Chat_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_Chat_QueueRow> {
            public tblConfig_Attributes_Chat_QueueDataTable() : base("tblConfig_Attributes_Chat_Queue", "Pkey", typeof(System.Guid), "InterflowTime", typeof(int), "RequeueTime", typeof(int), "HoldRequeueTimeOut", typeof(int), "NonAvailableRequeueTime", typeof(int), "TranscriptEmailAddress", typeof(string), "ProvideTranscript", typeof(bool), "FKResponseInsideBusinessHours", typeof(System.Guid), "FKResponseOutsideBusinessHours", typeof(System.Guid), "FKInterflowQueue", typeof(System.Guid), "FKQueue", typeof(System.Guid), "ResponseEnabled", typeof(bool), "PublicMailAddress", typeof(string), "PublicFolderName", typeof(string), "BackOfficeURL", typeof(string), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "MaxRouteToAgent", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_Chat_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn InterflowTimeColumn => Columns["InterflowTime"];
            public DataColumn RequeueTimeColumn => Columns["RequeueTime"];
            public DataColumn HoldRequeueTimeOutColumn => Columns["HoldRequeueTimeOut"];
            public DataColumn NonAvailableRequeueTimeColumn => Columns["NonAvailableRequeueTime"];
            public DataColumn TranscriptEmailAddressColumn => Columns["TranscriptEmailAddress"];
            public DataColumn ProvideTranscriptColumn => Columns["ProvideTranscript"];
            public DataColumn FKResponseInsideBusinessHoursColumn => Columns["FKResponseInsideBusinessHours"];
            public DataColumn FKResponseOutsideBusinessHoursColumn => Columns["FKResponseOutsideBusinessHours"];
            public DataColumn FKInterflowQueueColumn => Columns["FKInterflowQueue"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn ResponseEnabledColumn => Columns["ResponseEnabled"];
            public DataColumn PublicMailAddressColumn => Columns["PublicMailAddress"];
            public DataColumn PublicFolderNameColumn => Columns["PublicFolderName"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn DeviceIsOkColumn => Columns["DeviceIsOk"];
            public DataColumn DeviceLastTestedColumn => Columns["DeviceLastTested"];
            public DataColumn MaxRouteToAgentColumn => Columns["MaxRouteToAgent"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_Chat_QueueRow NewtblConfig_Attributes_Chat_QueueRow() => (tblConfig_Attributes_Chat_QueueRow)NewRow();
            public void AddtblConfig_Attributes_Chat_QueueRow(tblConfig_Attributes_Chat_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Chat_QueueRow(tblConfig_Attributes_Chat_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Chat_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Chat_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_Chat_QueueRow : DataRow {
            private tblConfig_Attributes_Chat_QueueDataTable tabletblConfig_Attributes_Chat_Queue;
            internal tblConfig_Attributes_Chat_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_Chat_Queue = (tblConfig_Attributes_Chat_QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn] = Convert.DBNull;
            public int InterflowTime { get => (int)this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn] = value; }
            public bool IsInterflowTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn);
            public void SetInterflowTimeNull() => this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn] = Convert.DBNull;
            public int RequeueTime { get => (int)this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn] = value; }
            public bool IsRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn);
            public void SetRequeueTimeNull() => this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn] = Convert.DBNull;
            public int HoldRequeueTimeOut { get => (int)this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn] = value; }
            public bool IsHoldRequeueTimeOutNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn);
            public void SetHoldRequeueTimeOutNull() => this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn] = Convert.DBNull;
            public int NonAvailableRequeueTime { get => (int)this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn] = value; }
            public bool IsNonAvailableRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn);
            public void SetNonAvailableRequeueTimeNull() => this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn] = Convert.DBNull;
            public string TranscriptEmailAddress { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn] = value; }
            public bool IsTranscriptEmailAddressNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn);
            public void SetTranscriptEmailAddressNull() => this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn] = Convert.DBNull;
            public bool ProvideTranscript { get => (bool)this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn] = value; }
            public bool IsProvideTranscriptNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn);
            public void SetProvideTranscriptNull() => this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn] = Convert.DBNull;
            public System.Guid FKResponseInsideBusinessHours { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = value; }
            public bool IsFKResponseInsideBusinessHoursNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn);
            public void SetFKResponseInsideBusinessHoursNull() => this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = Convert.DBNull;
            public System.Guid FKResponseOutsideBusinessHours { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = value; }
            public bool IsFKResponseOutsideBusinessHoursNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn);
            public void SetFKResponseOutsideBusinessHoursNull() => this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = Convert.DBNull;
            public System.Guid FKInterflowQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = value; }
            public bool IsFKInterflowQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn);
            public void SetFKInterflowQueueNull() => this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = Convert.DBNull;
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = Convert.DBNull;
            public bool ResponseEnabled { get => (bool)this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn] = value; }
            public bool IsResponseEnabledNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn);
            public void SetResponseEnabledNull() => this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn] = Convert.DBNull;
            public string PublicMailAddress { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn] = value; }
            public bool IsPublicMailAddressNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn);
            public void SetPublicMailAddressNull() => this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn] = Convert.DBNull;
            public string PublicFolderName { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn] = value; }
            public bool IsPublicFolderNameNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn);
            public void SetPublicFolderNameNull() => this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn] = Convert.DBNull;
            public string BackOfficeURL { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn] = value; }
            public bool IsBackOfficeURLNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn);
            public void SetBackOfficeURLNull() => this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn] = Convert.DBNull;
            public bool DeviceIsOk { get => (bool)this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn] = value; }
            public bool IsDeviceIsOkNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn);
            public void SetDeviceIsOkNull() => this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn] = Convert.DBNull;
            public System.DateTime DeviceLastTested { get => (System.DateTime)this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = value; }
            public bool IsDeviceLastTestedNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn);
            public void SetDeviceLastTestedNull() => this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = Convert.DBNull;
            public int MaxRouteToAgent { get => (int)this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn] = value; }
            public bool IsMaxRouteToAgentNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn);
            public void SetMaxRouteToAgentNull() => this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_Attributes_Exchange_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_Exchange_QueueRow> {
            public tblConfig_Attributes_Exchange_QueueDataTable() : base("tblConfig_Attributes_Exchange_Queue", "Pkey", typeof(System.Guid), "PublicMailAddress", typeof(string), "PublicFolderName", typeof(string), "BackOfficeURL", typeof(string), "InterflowTime", typeof(int), "RequeueTime", typeof(int), "HoldRequeueTimeOut", typeof(int), "NonAvailableRequeueTime", typeof(int), "IsInterflowExternal", typeof(bool), "ExternalInterflowPoint", typeof(string), "ResponseEnabled", typeof(bool), "FKInterflowQueue", typeof(System.Guid), "FKQueue", typeof(System.Guid), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "MaxRouteToAgent", typeof(int), "ModemCOMPort", typeof(string), "ModemPhoneNumber", typeof(string), "IsSMSQueue", typeof(bool), "SMSFinderServer", typeof(string), "SMSUsername", typeof(string), "SMSPassword", typeof(string), "SMSRemotePort", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsEmailSignEnabled", typeof(bool), "EmailSignFilePath", typeof(string), "RequeueOnLogout", typeof(bool), "AllowPickFromAddress", typeof(bool), "UseMailServerFromAddressWhenQueueAddressIsNotDefined", typeof(bool)) { }
            internal tblConfig_Attributes_Exchange_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PublicMailAddressColumn => Columns["PublicMailAddress"];
            public DataColumn PublicFolderNameColumn => Columns["PublicFolderName"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn InterflowTimeColumn => Columns["InterflowTime"];
            public DataColumn RequeueTimeColumn => Columns["RequeueTime"];
            public DataColumn HoldRequeueTimeOutColumn => Columns["HoldRequeueTimeOut"];
            public DataColumn NonAvailableRequeueTimeColumn => Columns["NonAvailableRequeueTime"];
            public DataColumn IsInterflowExternalColumn => Columns["IsInterflowExternal"];
            public DataColumn ExternalInterflowPointColumn => Columns["ExternalInterflowPoint"];
            public DataColumn ResponseEnabledColumn => Columns["ResponseEnabled"];
            public DataColumn FKInterflowQueueColumn => Columns["FKInterflowQueue"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn DeviceIsOkColumn => Columns["DeviceIsOk"];
            public DataColumn DeviceLastTestedColumn => Columns["DeviceLastTested"];
            public DataColumn MaxRouteToAgentColumn => Columns["MaxRouteToAgent"];
            public DataColumn ModemCOMPortColumn => Columns["ModemCOMPort"];
            public DataColumn ModemPhoneNumberColumn => Columns["ModemPhoneNumber"];
            public DataColumn IsSMSQueueColumn => Columns["IsSMSQueue"];
            public DataColumn SMSFinderServerColumn => Columns["SMSFinderServer"];
            public DataColumn SMSUsernameColumn => Columns["SMSUsername"];
            public DataColumn SMSPasswordColumn => Columns["SMSPassword"];
            public DataColumn SMSRemotePortColumn => Columns["SMSRemotePort"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsEmailSignEnabledColumn => Columns["IsEmailSignEnabled"];
            public DataColumn EmailSignFilePathColumn => Columns["EmailSignFilePath"];
            public DataColumn RequeueOnLogoutColumn => Columns["RequeueOnLogout"];
            public DataColumn AllowPickFromAddressColumn => Columns["AllowPickFromAddress"];
            public DataColumn UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn => Columns["UseMailServerFromAddressWhenQueueAddressIsNotDefined"];
            public tblConfig_Attributes_Exchange_QueueRow NewtblConfig_Attributes_Exchange_QueueRow() => (tblConfig_Attributes_Exchange_QueueRow)NewRow();
            public void AddtblConfig_Attributes_Exchange_QueueRow(tblConfig_Attributes_Exchange_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Exchange_QueueRow(tblConfig_Attributes_Exchange_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Exchange_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Exchange_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_Exchange_QueueRow : DataRow {
            private tblConfig_Attributes_Exchange_QueueDataTable tabletblConfig_Attributes_Exchange_Queue;
            internal tblConfig_Attributes_Exchange_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_Exchange_Queue = (tblConfig_Attributes_Exchange_QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn] = Convert.DBNull;
            public string PublicMailAddress { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn] = value; }
            public bool IsPublicMailAddressNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn);
            public void SetPublicMailAddressNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn] = Convert.DBNull;
            public string PublicFolderName { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn] = value; }
            public bool IsPublicFolderNameNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn);
            public void SetPublicFolderNameNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn] = Convert.DBNull;
            public string BackOfficeURL { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn] = value; }
            public bool IsBackOfficeURLNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn);
            public void SetBackOfficeURLNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn] = Convert.DBNull;
            public int InterflowTime { get => (int)this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn] = value; }
            public bool IsInterflowTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn);
            public void SetInterflowTimeNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn] = Convert.DBNull;
            public int RequeueTime { get => (int)this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn] = value; }
            public bool IsRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn);
            public void SetRequeueTimeNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn] = Convert.DBNull;
            public int HoldRequeueTimeOut { get => (int)this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn] = value; }
            public bool IsHoldRequeueTimeOutNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn);
            public void SetHoldRequeueTimeOutNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn] = Convert.DBNull;
            public int NonAvailableRequeueTime { get => (int)this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn] = value; }
            public bool IsNonAvailableRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn);
            public void SetNonAvailableRequeueTimeNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn] = Convert.DBNull;
            public bool IsInterflowExternal { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn] = value; }
            public bool IsIsInterflowExternalNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn);
            public void SetIsInterflowExternalNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn] = Convert.DBNull;
            public string ExternalInterflowPoint { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn] = value; }
            public bool IsExternalInterflowPointNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn);
            public void SetExternalInterflowPointNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ExternalInterflowPointColumn] = Convert.DBNull;
            public bool ResponseEnabled { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn] = value; }
            public bool IsResponseEnabledNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn);
            public void SetResponseEnabledNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ResponseEnabledColumn] = Convert.DBNull;
            public System.Guid FKInterflowQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn] = value; }
            public bool IsFKInterflowQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn);
            public void SetFKInterflowQueueNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.FKInterflowQueueColumn] = Convert.DBNull;
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.FKQueueColumn] = Convert.DBNull;
            public bool DeviceIsOk { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn] = value; }
            public bool IsDeviceIsOkNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn);
            public void SetDeviceIsOkNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceIsOkColumn] = Convert.DBNull;
            public System.DateTime DeviceLastTested { get => (System.DateTime)this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn] = value; }
            public bool IsDeviceLastTestedNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn);
            public void SetDeviceLastTestedNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.DeviceLastTestedColumn] = Convert.DBNull;
            public int MaxRouteToAgent { get => (int)this[this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn] = value; }
            public bool IsMaxRouteToAgentNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn);
            public void SetMaxRouteToAgentNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.MaxRouteToAgentColumn] = Convert.DBNull;
            public string ModemCOMPort { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn] = value; }
            public bool IsModemCOMPortNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn);
            public void SetModemCOMPortNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ModemCOMPortColumn] = Convert.DBNull;
            public string ModemPhoneNumber { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn] = value; }
            public bool IsModemPhoneNumberNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn);
            public void SetModemPhoneNumberNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ModemPhoneNumberColumn] = Convert.DBNull;
            public bool IsSMSQueue { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn] = value; }
            public bool IsIsSMSQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn);
            public void SetIsSMSQueueNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.IsSMSQueueColumn] = Convert.DBNull;
            public string SMSFinderServer { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn] = value; }
            public bool IsSMSFinderServerNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn);
            public void SetSMSFinderServerNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSFinderServerColumn] = Convert.DBNull;
            public string SMSUsername { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn] = value; }
            public bool IsSMSUsernameNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn);
            public void SetSMSUsernameNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSUsernameColumn] = Convert.DBNull;
            public string SMSPassword { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn] = value; }
            public bool IsSMSPasswordNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn);
            public void SetSMSPasswordNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSPasswordColumn] = Convert.DBNull;
            public string SMSRemotePort { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn] = value; }
            public bool IsSMSRemotePortNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn);
            public void SetSMSRemotePortNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.SMSRemotePortColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsEmailSignEnabled { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn] = value; }
            public bool IsIsEmailSignEnabledNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn);
            public void SetIsEmailSignEnabledNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.IsEmailSignEnabledColumn] = Convert.DBNull;
            public string EmailSignFilePath { get => (string)this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn] = value; }
            public bool IsEmailSignFilePathNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn);
            public void SetEmailSignFilePathNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.EmailSignFilePathColumn] = Convert.DBNull;
            public bool RequeueOnLogout { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn] = value; }
            public bool IsRequeueOnLogoutNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn);
            public void SetRequeueOnLogoutNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueOnLogoutColumn] = Convert.DBNull;
            public bool AllowPickFromAddress { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn] = value; }
            public bool IsAllowPickFromAddressNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn);
            public void SetAllowPickFromAddressNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.AllowPickFromAddressColumn] = Convert.DBNull;
            public bool UseMailServerFromAddressWhenQueueAddressIsNotDefined { get => (bool)this[this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn]; set => this[this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn] = value; }
            public bool IsUseMailServerFromAddressWhenQueueAddressIsNotDefinedNull() => this.IsNull(this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn);
            public void SetUseMailServerFromAddressWhenQueueAddressIsNotDefinedNull() => this[this.tabletblConfig_Attributes_Exchange_Queue.UseMailServerFromAddressWhenQueueAddressIsNotDefinedColumn] = Convert.DBNull;
        }
        public partial class tblConfig_Attributes_OpenMedia_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_OpenMedia_QueueRow> {
            public tblConfig_Attributes_OpenMedia_QueueDataTable() : base("tblConfig_Attributes_OpenMedia_Queue", "Pkey", typeof(System.Guid), "PublicMailAddress", typeof(string), "BackOfficeURL", typeof(string), "InterflowTime", typeof(int), "RequeueTime", typeof(int), "HoldRequeueTimeOut", typeof(int), "NonAvailableRequeueTime", typeof(int), "IsInterflowExternal", typeof(bool), "ExternalInterflowPoint", typeof(string), "ResponseEnabled", typeof(bool), "FKInterflowQueue", typeof(System.Guid), "FKResponse", typeof(System.Guid), "FKResponseOutsideHours", typeof(System.Guid), "FKQueue", typeof(System.Guid), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "EmailAddressForEmailReplies", typeof(string), "GFIReplyCommands", typeof(string), "MaxRouteToAgent", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_OpenMedia_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PublicMailAddressColumn => Columns["PublicMailAddress"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn InterflowTimeColumn => Columns["InterflowTime"];
            public DataColumn RequeueTimeColumn => Columns["RequeueTime"];
            public DataColumn HoldRequeueTimeOutColumn => Columns["HoldRequeueTimeOut"];
            public DataColumn NonAvailableRequeueTimeColumn => Columns["NonAvailableRequeueTime"];
            public DataColumn IsInterflowExternalColumn => Columns["IsInterflowExternal"];
            public DataColumn ExternalInterflowPointColumn => Columns["ExternalInterflowPoint"];
            public DataColumn ResponseEnabledColumn => Columns["ResponseEnabled"];
            public DataColumn FKInterflowQueueColumn => Columns["FKInterflowQueue"];
            public DataColumn FKResponseColumn => Columns["FKResponse"];
            public DataColumn FKResponseOutsideHoursColumn => Columns["FKResponseOutsideHours"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn DeviceIsOkColumn => Columns["DeviceIsOk"];
            public DataColumn DeviceLastTestedColumn => Columns["DeviceLastTested"];
            public DataColumn EmailAddressForEmailRepliesColumn => Columns["EmailAddressForEmailReplies"];
            public DataColumn GFIReplyCommandsColumn => Columns["GFIReplyCommands"];
            public DataColumn MaxRouteToAgentColumn => Columns["MaxRouteToAgent"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_OpenMedia_QueueRow NewtblConfig_Attributes_OpenMedia_QueueRow() => (tblConfig_Attributes_OpenMedia_QueueRow)NewRow();
            public void AddtblConfig_Attributes_OpenMedia_QueueRow(tblConfig_Attributes_OpenMedia_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_OpenMedia_QueueRow(tblConfig_Attributes_OpenMedia_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_OpenMedia_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_OpenMedia_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_OpenMedia_QueueRow : DataRow {
            private tblConfig_Attributes_OpenMedia_QueueDataTable tabletblConfig_Attributes_OpenMedia_Queue;
            internal tblConfig_Attributes_OpenMedia_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_OpenMedia_Queue = (tblConfig_Attributes_OpenMedia_QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.PkeyColumn] = Convert.DBNull;
            public string PublicMailAddress { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn] = value; }
            public bool IsPublicMailAddressNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn);
            public void SetPublicMailAddressNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.PublicMailAddressColumn] = Convert.DBNull;
            public string BackOfficeURL { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn] = value; }
            public bool IsBackOfficeURLNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn);
            public void SetBackOfficeURLNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.BackOfficeURLColumn] = Convert.DBNull;
            public int InterflowTime { get => (int)this[this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn] = value; }
            public bool IsInterflowTimeNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn);
            public void SetInterflowTimeNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.InterflowTimeColumn] = Convert.DBNull;
            public int RequeueTime { get => (int)this[this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn] = value; }
            public bool IsRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn);
            public void SetRequeueTimeNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.RequeueTimeColumn] = Convert.DBNull;
            public int HoldRequeueTimeOut { get => (int)this[this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn] = value; }
            public bool IsHoldRequeueTimeOutNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn);
            public void SetHoldRequeueTimeOutNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.HoldRequeueTimeOutColumn] = Convert.DBNull;
            public int NonAvailableRequeueTime { get => (int)this[this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn] = value; }
            public bool IsNonAvailableRequeueTimeNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn);
            public void SetNonAvailableRequeueTimeNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.NonAvailableRequeueTimeColumn] = Convert.DBNull;
            public bool IsInterflowExternal { get => (bool)this[this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn] = value; }
            public bool IsIsInterflowExternalNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn);
            public void SetIsInterflowExternalNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.IsInterflowExternalColumn] = Convert.DBNull;
            public string ExternalInterflowPoint { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn] = value; }
            public bool IsExternalInterflowPointNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn);
            public void SetExternalInterflowPointNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ExternalInterflowPointColumn] = Convert.DBNull;
            public bool ResponseEnabled { get => (bool)this[this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn] = value; }
            public bool IsResponseEnabledNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn);
            public void SetResponseEnabledNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ResponseEnabledColumn] = Convert.DBNull;
            public System.Guid FKInterflowQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn] = value; }
            public bool IsFKInterflowQueueNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn);
            public void SetFKInterflowQueueNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKInterflowQueueColumn] = Convert.DBNull;
            public System.Guid FKResponse { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn] = value; }
            public bool IsFKResponseNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn);
            public void SetFKResponseNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseColumn] = Convert.DBNull;
            public System.Guid FKResponseOutsideHours { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn] = value; }
            public bool IsFKResponseOutsideHoursNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn);
            public void SetFKResponseOutsideHoursNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKResponseOutsideHoursColumn] = Convert.DBNull;
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKQueueColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.FKQueueColumn] = Convert.DBNull;
            public bool DeviceIsOk { get => (bool)this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceIsOkColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceIsOkColumn] = value; }
            public bool IsDeviceIsOkNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceIsOkColumn);
            public void SetDeviceIsOkNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceIsOkColumn] = Convert.DBNull;
            public System.DateTime DeviceLastTested { get => (System.DateTime)this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceLastTestedColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceLastTestedColumn] = value; }
            public bool IsDeviceLastTestedNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceLastTestedColumn);
            public void SetDeviceLastTestedNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.DeviceLastTestedColumn] = Convert.DBNull;
            public string EmailAddressForEmailReplies { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.EmailAddressForEmailRepliesColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.EmailAddressForEmailRepliesColumn] = value; }
            public bool IsEmailAddressForEmailRepliesNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.EmailAddressForEmailRepliesColumn);
            public void SetEmailAddressForEmailRepliesNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.EmailAddressForEmailRepliesColumn] = Convert.DBNull;
            public string GFIReplyCommands { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.GFIReplyCommandsColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.GFIReplyCommandsColumn] = value; }
            public bool IsGFIReplyCommandsNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.GFIReplyCommandsColumn);
            public void SetGFIReplyCommandsNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.GFIReplyCommandsColumn] = Convert.DBNull;
            public int MaxRouteToAgent { get => (int)this[this.tabletblConfig_Attributes_OpenMedia_Queue.MaxRouteToAgentColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.MaxRouteToAgentColumn] = value; }
            public bool IsMaxRouteToAgentNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.MaxRouteToAgentColumn);
            public void SetMaxRouteToAgentNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.MaxRouteToAgentColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedOnColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedOnColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Attributes_OpenMedia_Queue.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblConfig_Attributes_Mitai_QueueDataTable : DSYourSite.DSYourSiteTable<tblConfig_Attributes_Mitai_QueueRow> {
            public tblConfig_Attributes_Mitai_QueueDataTable() : base("tblConfig_Attributes_Mitai_Queue", "Pkey", typeof(System.Guid), "QueueUnavailableOutsideScheduleHours", typeof(bool), "EnableQueueSyncronization", typeof(bool), "FKQueue", typeof(System.Guid), "FKSchedule", typeof(System.Guid), "RealTimeStatsDuringBusinessHoursOnly", typeof(bool), "EnableQueueControl", typeof(bool), "FKQueueControlPlan", typeof(System.Guid), "FKQueueControlSchedule", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "RedirectDestination", typeof(string), "Recording1DelayStartTime", typeof(string), "Recording1DialableNumber", typeof(string), "Recording1InterflowDialingList", typeof(int), "Recording1ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording1EmbeddedMusicSource", typeof(int), "Recording1AlternativeDialable", typeof(string), "Recording2DelayStartTime", typeof(string), "Recording2DialableNumber", typeof(string), "Recording2InterflowDialingList", typeof(int), "Recording2ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording2EmbeddedMusicSource", typeof(int), "Recording2AlternativeDialable", typeof(string), "Recording3DelayStartTime", typeof(string), "Recording3DialableNumber", typeof(string), "Recording3InterflowDialingList", typeof(int), "Recording3ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording3EmbeddedMusicSource", typeof(int), "Recording3AlternativeDialable", typeof(string), "Recording4DelayStartTime", typeof(string), "Recording4DialableNumber", typeof(string), "Recording4InterflowDialingList", typeof(int), "Recording4ReleaseDigitReceiverAfterRecording", typeof(bool), "Recording4EmbeddedMusicSource", typeof(int), "Recording4AlternativeDialable", typeof(string), "RepeatRecordingEnabled", typeof(bool), "RepeatRecordingInterval", typeof(string), "DtmfReceiverUnavailableAction", typeof(int), "DtmfReceiverUnavailableAnswerPointDialable", typeof(string)) { }
            internal tblConfig_Attributes_Mitai_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn QueueUnavailableOutsideScheduleHoursColumn => Columns["QueueUnavailableOutsideScheduleHours"];
            public DataColumn EnableQueueSyncronizationColumn => Columns["EnableQueueSyncronization"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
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
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.PkeyColumn] = Convert.DBNull;
            public bool QueueUnavailableOutsideScheduleHours { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = value; }
            public bool IsQueueUnavailableOutsideScheduleHoursNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn);
            public void SetQueueUnavailableOutsideScheduleHoursNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.QueueUnavailableOutsideScheduleHoursColumn] = Convert.DBNull;
            public bool EnableQueueSyncronization { get => (bool)this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = value; }
            public bool IsEnableQueueSyncronizationNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn);
            public void SetEnableQueueSyncronizationNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.EnableQueueSyncronizationColumn] = Convert.DBNull;
            public System.Guid FKQueue { get => (System.Guid)this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn]; set => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = value; }
            public bool IsFKQueueNull() => this.IsNull(this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn);
            public void SetFKQueueNull() => this[this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn] = Convert.DBNull;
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
        }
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
        public partial class tblConfig_QueueRow : DataRow {
            private tblConfig_QueueDataTable tabletblConfig_Queue;
            internal tblConfig_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Queue = (tblConfig_QueueDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Queue.PkeyColumn]; set => this[this.tabletblConfig_Queue.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Queue.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Queue.PkeyColumn] = Convert.DBNull;
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Queue.FKNodeColumn]; set => this[this.tabletblConfig_Queue.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Queue.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblConfig_Queue.FKNodeColumn] = Convert.DBNull;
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
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() => (tblConfig_QueueAgentGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint() => (tblConfig_QueueControlPlanRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"]);
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint() => (tblConfig_QueueControlPlanRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"]);
            public tblConfig_QueueGroupMembersRow[] GettblConfig_QueueGroupMembersRows() => (tblConfig_QueueGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"]);
            public tblConfig_QueueSpectrumsRow[] GettblConfig_QueueSpectrumsRows() => (tblConfig_QueueSpectrumsRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"]);
            public tblQueueByPeriodRow[] GettblQueueByPeriodRows() => (tblQueueByPeriodRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_QueuetblQueueByPeriod"]);
            public tblQueueTotalRow[] GettblQueueTotalRows() => (tblQueueTotalRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_QueuetblQueueTotal"]);
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"]); }
        }
        private tblConfig_AgentDataTable tabletblConfig_Agent;
        public tblConfig_AgentDataTable tblConfig_Agent => this.tabletblConfig_Agent;
        private tblConfig_AgentGroupDataTable tabletblConfig_AgentGroup;
        public tblConfig_AgentGroupDataTable tblConfig_AgentGroup => this.tabletblConfig_AgentGroup;
        private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
        public tblConfig_AgentGroupMembersDataTable tblConfig_AgentGroupMembers => this.tabletblConfig_AgentGroupMembers;
        private tblConfig_EmployeeDataTable tabletblConfig_Employee;
        public tblConfig_EmployeeDataTable tblConfig_Employee => this.tabletblConfig_Employee;
        private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
        public tblConfig_QueueAgentGroupMembersDataTable tblConfig_QueueAgentGroupMembers => this.tabletblConfig_QueueAgentGroupMembers;
        private tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable tabletblConfig_QueueAgentGroupMembers_OverflowTime;
        public tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable tblConfig_QueueAgentGroupMembers_OverflowTime => this.tabletblConfig_QueueAgentGroupMembers_OverflowTime;
        private tblConfig_QueueControlPlanDataTable tabletblConfig_QueueControlPlan;
        public tblConfig_QueueControlPlanDataTable tblConfig_QueueControlPlan => this.tabletblConfig_QueueControlPlan;
        private tblConfig_QueueControlPlan_DecisionTreeDataTable tabletblConfig_QueueControlPlan_DecisionTree;
        public tblConfig_QueueControlPlan_DecisionTreeDataTable tblConfig_QueueControlPlan_DecisionTree => this.tabletblConfig_QueueControlPlan_DecisionTree;
        private tblConfig_QueueGroupDataTable tabletblConfig_QueueGroup;
        public tblConfig_QueueGroupDataTable tblConfig_QueueGroup => this.tabletblConfig_QueueGroup;
        private tblConfig_QueueGroupMembersDataTable tabletblConfig_QueueGroupMembers;
        public tblConfig_QueueGroupMembersDataTable tblConfig_QueueGroupMembers => this.tabletblConfig_QueueGroupMembers;
        private tblConfig_QueueSpectrumsDataTable tabletblConfig_QueueSpectrums;
        public tblConfig_QueueSpectrumsDataTable tblConfig_QueueSpectrums => this.tabletblConfig_QueueSpectrums;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private tblQueueNowDataTable tabletblQueueNow;
        public tblQueueNowDataTable tblQueueNow => this.tabletblQueueNow;
        private tblQueueGroupNowDataTable tabletblQueueGroupNow;
        public tblQueueGroupNowDataTable tblQueueGroupNow => this.tabletblQueueGroupNow;
        private tblQueueByPeriodDataTable tabletblQueueByPeriod;
        public tblQueueByPeriodDataTable tblQueueByPeriod => this.tabletblQueueByPeriod;
        private tblQueueTotalDataTable tabletblQueueTotal;
        public tblQueueTotalDataTable tblQueueTotal => this.tabletblQueueTotal;
        private tblAgentShiftDataTable tabletblAgentShift;
        public tblAgentShiftDataTable tblAgentShift => this.tabletblAgentShift;
        private tblAgentGroupShiftDataTable tabletblAgentGroupShift;
        public tblAgentGroupShiftDataTable tblAgentGroupShift => this.tabletblAgentGroupShift;
        private tblConfig_Attributes_Chat_QueueDataTable tabletblConfig_Attributes_Chat_Queue;
        public tblConfig_Attributes_Chat_QueueDataTable tblConfig_Attributes_Chat_Queue => this.tabletblConfig_Attributes_Chat_Queue;
        private tblConfig_Attributes_Exchange_QueueDataTable tabletblConfig_Attributes_Exchange_Queue;
        public tblConfig_Attributes_Exchange_QueueDataTable tblConfig_Attributes_Exchange_Queue => this.tabletblConfig_Attributes_Exchange_Queue;
        private tblConfig_Attributes_OpenMedia_QueueDataTable tabletblConfig_Attributes_OpenMedia_Queue;
        public tblConfig_Attributes_OpenMedia_QueueDataTable tblConfig_Attributes_OpenMedia_Queue => this.tabletblConfig_Attributes_OpenMedia_Queue;
        private tblConfig_Attributes_Mitai_QueueDataTable tabletblConfig_Attributes_Mitai_Queue;
        public tblConfig_Attributes_Mitai_QueueDataTable tblConfig_Attributes_Mitai_Queue => this.tabletblConfig_Attributes_Mitai_Queue;
        private tblConfig_QueueDataTable tabletblConfig_Queue;
        public tblConfig_QueueDataTable tblConfig_Queue => this.tabletblConfig_Queue;
        private DataRelation relationFK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers;
        private DataRelation relationtblAgentGroupShifttblAgentShift;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AgentGrouptblAgentGroupShift;
        private DataRelation relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_Agent_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblConfig_AgenttblAgentShift;
        private DataRelation relationtblConfig_Employee_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime_fk_constraint;
        private DataRelation relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint;
        private DataRelation relationtblConfig_QueueGrouptblQueueGroupNow;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint;
        private DataRelation relationtblConfig_QueuetblQueueByPeriod;
        private DataRelation relationtblConfig_QueuetblQueueTotal;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint;
        private DataRelation relationtblQueueNowtblAgentGroupShift;
        public DSQueue() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
