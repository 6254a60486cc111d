// The typed tables, row events and DataSet members of DSYourSite that none of its pieces in 352 or 093 holds:
// each table's columns and types are those its row class reads; the DataSet registers every table it keeps a field for.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;
    using System.Linq;

    public partial class DSYourSite {
        public partial class tblConfig_AccountCodeDataTable : DSYourSiteTable<tblConfig_AccountCodeRow> {
            public tblConfig_AccountCodeDataTable() : base("tblConfig_AccountCode", "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsClassificationCodeEnabled", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "CategoryPath", typeof(string), "FKEmployee", typeof(string), "CreatedBy", typeof(string), "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "FKSite", typeof(System.Guid), "Auto_Programmed", typeof(bool), "CreatedOn", typeof(System.DateTime), "Last_Modified", typeof(System.DateTime)) { NameColumn.DefaultValue = string.Empty; }
            internal tblConfig_AccountCodeDataTable(DataTable table) : base(table) { }
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IsClassificationCodeEnabledColumn => Columns["IsClassificationCodeEnabled"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CategoryPathColumn => Columns["CategoryPath"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_AccountCodeRow NewtblConfig_AccountCodeRow() => (tblConfig_AccountCodeRow)NewRow();
            public void AddtblConfig_AccountCodeRow(tblConfig_AccountCodeRow row) => Rows.Add(row);
            public void RemovetblConfig_AccountCodeRow(tblConfig_AccountCodeRow row) => Rows.Remove(row);
            public tblConfig_AccountCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_AccountCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AccountCodeRow { private tblConfig_AccountCodeDataTable tabletblConfig_AccountCode; }
        public partial class tblConfig_AccountCodeRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AccountCode.PkeyColumn]; set => this[this.tabletblConfig_AccountCode.PkeyColumn] = value; } }
        public partial class tblConfig_AccountCodeRow { public string Reporting { get => (string)this[this.tabletblConfig_AccountCode.ReportingColumn]; set => this[this.tabletblConfig_AccountCode.ReportingColumn] = value; } }
        public partial class tblConfig_AccountCodeRow { public string Name { get => (string)this[this.tabletblConfig_AccountCode.NameColumn]; set => this[this.tabletblConfig_AccountCode.NameColumn] = value; } }
        public partial class tblConfig_AccountCodeRow { public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_AccountCode.FKEmployeeColumn]; set => this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = value; } }
        public partial class tblConfig_AccountCodeRow { public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_AccountCode.FKSiteColumn); }
        public partial class tblConfig_AccountCodeRow { public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_AccountCode.FKSiteColumn]; set => this[this.tabletblConfig_AccountCode.FKSiteColumn] = value; } }
        public partial class tblConfig_AccountCodeRow {
            internal tblConfig_AccountCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AccountCode = (tblConfig_AccountCodeDataTable)this.Table; }
        }
        public class tblConfig_AccountCodeRowChangeEvent : EventArgs {
            public tblConfig_AccountCodeRowChangeEvent(tblConfig_AccountCodeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AccountCodeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AccountCodeRowChangeEventHandler(object sender, tblConfig_AccountCodeRowChangeEvent e);
        public partial class tblConfig_AgentDataTable : DSYourSiteTable<tblConfig_AgentRow> {
            public tblConfig_AgentDataTable() : base("tblConfig_Agent", "FKEmployee", typeof(System.Guid), "FKNode", typeof(System.Guid), "FirstName", typeof(string), "IsOffboardVoice", typeof(bool), "LastName", typeof(string), "Pkey", typeof(System.Guid), "Reporting", typeof(string), "IsEnabledForMitai", typeof(bool), "IsHotDesking", typeof(bool), "FKCOS", typeof(System.Guid), "FKCOR", typeof(System.Guid), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsExternalHotDeskUserEnabled", typeof(bool), "HotDeskUserExternalDialingPrefix", typeof(string), "HotDeskUserExternalNumber", typeof(string), "FKMasterAgent", typeof(System.Guid), "FKSite", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "LastModifiedIdentity", typeof(string), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "IntegratedSoftphonePassword", typeof(string), "FKGatewayMediaServer", typeof(System.Guid), "IsRealTime", typeof(bool), "isActive", typeof(bool), "Auto_Programmed", typeof(bool), "ExistsOnPBX", typeof(bool), "CreatedOn", typeof(System.DateTime), "Last_Modified", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { Columns["HotDeskUserExternalNumber"].DefaultValue = string.Empty; }
            internal tblConfig_AgentDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn FirstNameColumn => Columns["FirstName"];
            public DataColumn IsOffboardVoiceColumn => Columns["IsOffboardVoice"];
            public DataColumn LastNameColumn => Columns["LastName"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn IsEnabledForMitaiColumn => Columns["IsEnabledForMitai"];
            public DataColumn IsHotDeskingColumn => Columns["IsHotDesking"];
            public DataColumn FKCOSColumn => Columns["FKCOS"];
            public DataColumn FKCORColumn => Columns["FKCOR"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsExternalHotDeskUserEnabledColumn => Columns["IsExternalHotDeskUserEnabled"];
            public DataColumn HotDeskUserExternalDialingPrefixColumn => Columns["HotDeskUserExternalDialingPrefix"];
            public DataColumn HotDeskUserExternalNumberColumn => Columns["HotDeskUserExternalNumber"];
            public DataColumn FKMasterAgentColumn => Columns["FKMasterAgent"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn LastModifiedIdentityColumn => Columns["LastModifiedIdentity"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IntegratedSoftphonePasswordColumn => Columns["IntegratedSoftphonePassword"];
            public DataColumn FKGatewayMediaServerColumn => Columns["FKGatewayMediaServer"];
            public DataColumn IsRealTimeColumn => Columns["IsRealTime"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public tblConfig_AgentRow NewtblConfig_AgentRow() => (tblConfig_AgentRow)NewRow();
            public void AddtblConfig_AgentRow(tblConfig_AgentRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentRow(tblConfig_AgentRow row) => Rows.Remove(row);
            public tblConfig_AgentRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AgentRow { public bool IsRealTime { get => (bool)this[this.tabletblConfig_Agent.IsRealTimeColumn]; set => this[this.tabletblConfig_Agent.IsRealTimeColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool isActive { get => (bool)this[this.tabletblConfig_Agent.isActiveColumn]; set => this[this.tabletblConfig_Agent.isActiveColumn] = value; } }
        public partial class tblConfig_AgentRow { public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_Agent.FKEmployeeColumn]; set => this[this.tabletblConfig_Agent.FKEmployeeColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Agent.FKNodeColumn); }
        public partial class tblConfig_AgentRow { public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Agent.FKNodeColumn]; set => this[this.tabletblConfig_Agent.FKNodeColumn] = value; } }
        public partial class tblConfig_AgentRow { public string FirstName { get => (string)this[this.tabletblConfig_Agent.FirstNameColumn]; set => this[this.tabletblConfig_Agent.FirstNameColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool IsOffboardVoice { get => (bool)this[this.tabletblConfig_Agent.IsOffboardVoiceColumn]; set => this[this.tabletblConfig_Agent.IsOffboardVoiceColumn] = value; } }
        public partial class tblConfig_AgentRow { public string LastName { get => (string)this[this.tabletblConfig_Agent.LastNameColumn]; set => this[this.tabletblConfig_Agent.LastNameColumn] = value; } }
        public partial class tblConfig_AgentRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Agent.PkeyColumn]; set => this[this.tabletblConfig_Agent.PkeyColumn] = value; } }
        public partial class tblConfig_AgentRow { public string Reporting { get => (string)this[this.tabletblConfig_Agent.ReportingColumn]; set => this[this.tabletblConfig_Agent.ReportingColumn] = value; } }
        public partial class tblConfig_AgentRow { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey((Guid)this["FKNode"]); set => this["FKNode"] = value.Pkey; } }
        public partial class tblConfig_AgentRow { public bool IsIntegratedSoftphonePasswordNull() => this.IsNull(this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn); }
        public partial class tblConfig_AgentRow { public string IntegratedSoftphonePassword { get => (string)this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn]; set => this[this.tabletblConfig_Agent.IntegratedSoftphonePasswordColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool IsFKGatewayMediaServerNull() => this.IsNull(this.tabletblConfig_Agent.FKGatewayMediaServerColumn); }
        public partial class tblConfig_AgentRow { public System.Guid FKGatewayMediaServer { get => (System.Guid)this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn]; set => this[this.tabletblConfig_Agent.FKGatewayMediaServerColumn] = value; } }
        public partial class tblConfig_AgentRow { private tblConfig_AgentDataTable tabletblConfig_Agent; }
        public partial class tblConfig_AgentRow { public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_Agent.FKSiteColumn]; set => this[this.tabletblConfig_Agent.FKSiteColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_Agent.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_Agent.Auto_ProgrammedColumn] = value; } }
        public partial class tblConfig_AgentRow { public bool ExistsOnPBX { get => (bool)this[this.tabletblConfig_Agent.ExistsOnPBXColumn]; set => this[this.tabletblConfig_Agent.ExistsOnPBXColumn] = value; } }
        public partial class tblConfig_AgentRow { public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblConfig_Agent.FKFailOverColumn]; set => this[this.tabletblConfig_Agent.FKFailOverColumn] = value; } }
        public partial class tblConfig_AgentRow {
            internal tblConfig_AgentRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Agent = (tblConfig_AgentDataTable)this.Table; }
        }
        public class tblConfig_AgentRowChangeEvent : EventArgs {
            public tblConfig_AgentRowChangeEvent(tblConfig_AgentRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AgentRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AgentRowChangeEventHandler(object sender, tblConfig_AgentRowChangeEvent e);
        public partial class tblConfig_AgentGroupDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnDialable;
            public DataColumn DialableColumn => this.columnDialable;
            private DataColumn columnLast_Modified;
            public DataColumn Last_ModifiedColumn => this.columnLast_Modified;
            private DataColumn columnReporting;
            public DataColumn ReportingColumn => this.columnReporting;
            private DataColumn columnAuto_Programmed;
            public DataColumn Auto_ProgrammedColumn => this.columnAuto_Programmed;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnFKFailOver;
            public DataColumn FKFailOverColumn => this.columnFKFailOver;
            private DataColumn columnRealTimeEventsEnabled;
            public DataColumn RealTimeEventsEnabledColumn => this.columnRealTimeEventsEnabled;
            private DataColumn columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn;
            public DataColumn QueueCallersToGroupWhenNoLocalAgentsAreLoggedInColumn => this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn;
            private DataColumn columnExistsOnPBX;
            public DataColumn ExistsOnPBXColumn => this.columnExistsOnPBX;
            private DataColumn columnLastModifiedIdentity;
            public DataColumn LastModifiedIdentityColumn => this.columnLastModifiedIdentity;
            private DataColumn columnGroupUsesSkills;
            public DataColumn GroupUsesSkillsColumn => this.columnGroupUsesSkills;
            private DataColumn columnisActive;
            public DataColumn isActiveColumn => this.columnisActive;
            private DataColumn columnIsRealTime;
            public DataColumn IsRealTimeColumn => this.columnIsRealTime;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnFKAgent;
            public DataColumn FKAgentColumn => this.columnFKAgent;
            private DataColumn columnFKAgentGroup;
            public DataColumn FKAgentGroupColumn => this.columnFKAgentGroup;
            private DataColumn columnSkillLevel;
            public DataColumn SkillLevelColumn => this.columnSkillLevel;
            private DataColumn columnIsDefault;
            public DataColumn IsDefaultColumn => this.columnIsDefault;
            public tblConfig_AgentGroupDataTable() { this.TableName = "tblConfig_AgentGroup"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_AgentGroupDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnDialable = base.Columns["Dialable"]; this.columnLast_Modified = base.Columns["Last_Modified"]; this.columnReporting = base.Columns["Reporting"]; this.columnAuto_Programmed = base.Columns["Auto_Programmed"]; this.columnFKNode = base.Columns["FKNode"]; this.columnFKFailOver = base.Columns["FKFailOver"]; this.columnRealTimeEventsEnabled = base.Columns["RealTimeEventsEnabled"]; this.columnQueueCallersToGroupWhenNoLocalAgentsAreLoggedIn = base.Columns["QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn"]; this.columnExistsOnPBX = base.Columns["ExistsOnPBX"]; this.columnLastModifiedIdentity = base.Columns["LastModifiedIdentity"]; this.columnGroupUsesSkills = base.Columns["GroupUsesSkills"]; this.columnisActive = base.Columns["isActive"]; this.columnIsRealTime = base.Columns["IsRealTime"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; this.columnFKAgent = base.Columns["FKAgent"]; this.columnFKAgentGroup = base.Columns["FKAgentGroup"]; this.columnSkillLevel = base.Columns["SkillLevel"]; this.columnIsDefault = base.Columns["IsDefault"]; }
            public int Count => this.Rows.Count;
            public tblConfig_AgentGroupRow this[int index] => (tblConfig_AgentGroupRow)this.Rows[index];
            public void AddtblConfig_AgentGroupRow(tblConfig_AgentGroupRow row) { this.Rows.Add(row); }
            public tblConfig_AgentGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentGroupRow)this.Rows.Find(Pkey);
            protected override DataTable CreateInstance() => new tblConfig_AgentGroupDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
            private tblConfig_AgentGroupRowChangeEventHandler ajx;
            private tblConfig_AgentGroupRowChangeEventHandler ajy;
            private tblConfig_AgentGroupRowChangeEventHandler ajz;
            private tblConfig_AgentGroupRowChangeEventHandler aka;
        }
        public partial class tblConfig_AgentGroupDataTable { public DataColumn IsEnabledForVoiceColumn => this.Columns["IsEnabledForVoice"]; public DataColumn FKSiteColumn => this.Columns["FKSite"]; }
        public partial class tblConfig_AgentGroupRow { public System.Guid FKSite { get => (System.Guid)this["FKSite"]; set => this["FKSite"] = value; } }
        public partial class tblConfig_AgentGroupRow { public bool IsEnabledForVoice { get => (bool)this["IsEnabledForVoice"]; set => this["IsEnabledForVoice"] = value; } }
        public class tblConfig_AgentGroupRowChangeEvent : EventArgs {
            public tblConfig_AgentGroupRowChangeEvent(tblConfig_AgentGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AgentGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AgentGroupRowChangeEventHandler(object sender, tblConfig_AgentGroupRowChangeEvent e);
        public partial class tblConfig_AgentGroupMembersRow { public int Presence { get => (int)this["Presence"]; set => this["Presence"] = value; } }
        public partial class tblConfig_AgentGroupMembersDataTable {
            public void RemovetblConfig_AgentGroupMembersRow(tblConfig_AgentGroupMembersRow row) { this.Rows.Remove(row); }
        }
        public class tblConfig_AgentGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_AgentGroupMembersRowChangeEvent(tblConfig_AgentGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AgentGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AgentGroupMembersRowChangeEventHandler(object sender, tblConfig_AgentGroupMembersRowChangeEvent e);
        public partial class tblConfig_ANIDataTable : DSYourSiteTable<tblConfig_ANIRow> {
            public tblConfig_ANIDataTable() : base("tblConfig_ANI", "Pkey", typeof(System.Guid), "Name", typeof(string), "ANI", typeof(string), "DigitsToFollow", typeof(int), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_ANIDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ANIColumn => Columns["ANI"];
            public DataColumn DigitsToFollowColumn => Columns["DigitsToFollow"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_ANIRow NewtblConfig_ANIRow() => (tblConfig_ANIRow)NewRow();
            public void AddtblConfig_ANIRow(tblConfig_ANIRow row) => Rows.Add(row);
            public void RemovetblConfig_ANIRow(tblConfig_ANIRow row) => Rows.Remove(row);
            public tblConfig_ANIRow FindByPkey(System.Guid Pkey) => (tblConfig_ANIRow)Rows.Find(Pkey);
        }
        public class tblConfig_ANIRowChangeEvent : EventArgs {
            public tblConfig_ANIRowChangeEvent(tblConfig_ANIRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ANIRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_ANIRowChangeEventHandler(object sender, tblConfig_ANIRowChangeEvent e);
        public partial class tblConfig_Attributes_6150_EmployeeDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnBackOfficeURL;
            public DataColumn BackOfficeURLColumn => this.columnBackOfficeURL;
            private DataColumn columnEmployeePublicFolderName;
            public DataColumn EmployeePublicFolderNameColumn => this.columnEmployeePublicFolderName;
            private DataColumn columnFKEmployee;
            public DataColumn FKEmployeeColumn => this.columnFKEmployee;
            private DataColumn columnDeviceIsOk;
            public DataColumn DeviceIsOkColumn => this.columnDeviceIsOk;
            private DataColumn columnDeviceLastTested;
            public DataColumn DeviceLastTestedColumn => this.columnDeviceLastTested;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnInterflowTime;
            public DataColumn InterflowTimeColumn => this.columnInterflowTime;
            private DataColumn columnRequeueTime;
            public DataColumn RequeueTimeColumn => this.columnRequeueTime;
            private DataColumn columnPriority;
            public DataColumn PriorityColumn => this.columnPriority;
            private DataColumn columnHoldRequeueTimeOut;
            public DataColumn HoldRequeueTimeOutColumn => this.columnHoldRequeueTimeOut;
            private DataColumn columnNonAvailableRequeueTime;
            public DataColumn NonAvailableRequeueTimeColumn => this.columnNonAvailableRequeueTime;
            private DataColumn columnTranscriptEmailAddress;
            public DataColumn TranscriptEmailAddressColumn => this.columnTranscriptEmailAddress;
            private DataColumn columnProvideTranscript;
            public DataColumn ProvideTranscriptColumn => this.columnProvideTranscript;
            private DataColumn columnFKResponseInsideBusinessHours;
            public DataColumn FKResponseInsideBusinessHoursColumn => this.columnFKResponseInsideBusinessHours;
            private DataColumn columnFKResponseOutsideBusinessHours;
            public DataColumn FKResponseOutsideBusinessHoursColumn => this.columnFKResponseOutsideBusinessHours;
            private DataColumn columnFKInterflowQueue;
            public DataColumn FKInterflowQueueColumn => this.columnFKInterflowQueue;
            private DataColumn columnFKQueue;
            public DataColumn FKQueueColumn => this.columnFKQueue;
            private DataColumn columnResponseEnabled;
            public DataColumn ResponseEnabledColumn => this.columnResponseEnabled;
            private DataColumn columnPublicMailAddress;
            public DataColumn PublicMailAddressColumn => this.columnPublicMailAddress;
            private DataColumn columnPublicFolderName;
            public DataColumn PublicFolderNameColumn => this.columnPublicFolderName;
            private DataColumn columnMaxRouteToAgent;
            public DataColumn MaxRouteToAgentColumn => this.columnMaxRouteToAgent;
            public tblConfig_Attributes_6150_EmployeeDataTable() { this.TableName = "tblConfig_Attributes_6150_Employee"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_Attributes_6150_EmployeeDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            public int Count => this.Rows.Count;
            public tblConfig_Attributes_6150_EmployeeRow this[int index] => (tblConfig_Attributes_6150_EmployeeRow)this.Rows[index];
        }
        public class tblConfig_Attributes_6150_EmployeeRowChangeEvent : EventArgs {
            public tblConfig_Attributes_6150_EmployeeRowChangeEvent(tblConfig_Attributes_6150_EmployeeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_6150_EmployeeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_6150_EmployeeRowChangeEventHandler(object sender, tblConfig_Attributes_6150_EmployeeRowChangeEvent e);
        public partial class tblConfig_Attributes_Chat_QueueDataTable {
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnInterflowTime = base.Columns["InterflowTime"]; this.columnRequeueTime = base.Columns["RequeueTime"]; this.columnPriority = base.Columns["Priority"]; this.columnHoldRequeueTimeOut = base.Columns["HoldRequeueTimeOut"]; this.columnNonAvailableRequeueTime = base.Columns["NonAvailableRequeueTime"]; this.columnTranscriptEmailAddress = base.Columns["TranscriptEmailAddress"]; this.columnProvideTranscript = base.Columns["ProvideTranscript"]; this.columnFKResponseInsideBusinessHours = base.Columns["FKResponseInsideBusinessHours"]; this.columnFKResponseOutsideBusinessHours = base.Columns["FKResponseOutsideBusinessHours"]; this.columnFKInterflowQueue = base.Columns["FKInterflowQueue"]; this.columnFKQueue = base.Columns["FKQueue"]; this.columnResponseEnabled = base.Columns["ResponseEnabled"]; this.columnPublicMailAddress = base.Columns["PublicMailAddress"]; this.columnPublicFolderName = base.Columns["PublicFolderName"]; this.columnBackOfficeURL = base.Columns["BackOfficeURL"]; this.columnDeviceIsOk = base.Columns["DeviceIsOk"]; this.columnDeviceLastTested = base.Columns["DeviceLastTested"]; this.columnMaxRouteToAgent = base.Columns["MaxRouteToAgent"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnInterflowTime = new DataColumn("InterflowTime", typeof(int))); base.Columns.Add(this.columnRequeueTime = new DataColumn("RequeueTime", typeof(int))); base.Columns.Add(this.columnPriority = new DataColumn("Priority", typeof(int))); base.Columns.Add(this.columnHoldRequeueTimeOut = new DataColumn("HoldRequeueTimeOut", typeof(int))); base.Columns.Add(this.columnNonAvailableRequeueTime = new DataColumn("NonAvailableRequeueTime", typeof(int))); base.Columns.Add(this.columnTranscriptEmailAddress = new DataColumn("TranscriptEmailAddress", typeof(string))); base.Columns.Add(this.columnProvideTranscript = new DataColumn("ProvideTranscript", typeof(bool))); base.Columns.Add(this.columnFKResponseInsideBusinessHours = new DataColumn("FKResponseInsideBusinessHours", typeof(System.Guid))); base.Columns.Add(this.columnFKResponseOutsideBusinessHours = new DataColumn("FKResponseOutsideBusinessHours", typeof(System.Guid))); base.Columns.Add(this.columnFKInterflowQueue = new DataColumn("FKInterflowQueue", typeof(System.Guid))); base.Columns.Add(this.columnFKQueue = new DataColumn("FKQueue", typeof(System.Guid))); base.Columns.Add(this.columnResponseEnabled = new DataColumn("ResponseEnabled", typeof(bool))); base.Columns.Add(this.columnPublicMailAddress = new DataColumn("PublicMailAddress", typeof(string))); base.Columns.Add(this.columnPublicFolderName = new DataColumn("PublicFolderName", typeof(string))); base.Columns.Add(this.columnBackOfficeURL = new DataColumn("BackOfficeURL", typeof(string))); base.Columns.Add(this.columnDeviceIsOk = new DataColumn("DeviceIsOk", typeof(bool))); base.Columns.Add(this.columnDeviceLastTested = new DataColumn("DeviceLastTested", typeof(System.DateTime))); base.Columns.Add(this.columnMaxRouteToAgent = new DataColumn("MaxRouteToAgent", typeof(int))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_Attributes_Chat_QueueRow NewtblConfig_Attributes_Chat_QueueRow() => (tblConfig_Attributes_Chat_QueueRow)this.NewRow();
            public void AddtblConfig_Attributes_Chat_QueueRow(tblConfig_Attributes_Chat_QueueRow row) { this.Rows.Add(row); }
            public void RemovetblConfig_Attributes_Chat_QueueRow(tblConfig_Attributes_Chat_QueueRow row) { this.Rows.Remove(row); }
            public tblConfig_Attributes_Chat_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Chat_QueueRow)this.Rows.Find(Pkey);
            protected override Type GetRowType() => typeof(tblConfig_Attributes_Chat_QueueRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_Attributes_Chat_QueueRow(builder);
            protected override DataTable CreateInstance() => new tblConfig_Attributes_Chat_QueueDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
        }
        public class tblConfig_Attributes_Chat_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Chat_QueueRowChangeEvent(tblConfig_Attributes_Chat_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Chat_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Chat_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_Chat_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_Exchange_AgentGroupDataTable : DSYourSiteTable<tblConfig_Attributes_Exchange_AgentGroupRow> {
            public tblConfig_Attributes_Exchange_AgentGroupDataTable() : base("tblConfig_Attributes_Exchange_AgentGroup", "Pkey", typeof(System.Guid), "PublicFolderName", typeof(string), "BackOfficeURL", typeof(string), "FKAgentGroup", typeof(System.Guid), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_Exchange_AgentGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PublicFolderNameColumn => Columns["PublicFolderName"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn DeviceIsOkColumn => Columns["DeviceIsOk"];
            public DataColumn DeviceLastTestedColumn => Columns["DeviceLastTested"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_Exchange_AgentGroupRow NewtblConfig_Attributes_Exchange_AgentGroupRow() => (tblConfig_Attributes_Exchange_AgentGroupRow)NewRow();
            public void AddtblConfig_Attributes_Exchange_AgentGroupRow(tblConfig_Attributes_Exchange_AgentGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Exchange_AgentGroupRow(tblConfig_Attributes_Exchange_AgentGroupRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Exchange_AgentGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Exchange_AgentGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_Attributes_Exchange_AgentGroupRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Exchange_AgentGroupRowChangeEvent(tblConfig_Attributes_Exchange_AgentGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Exchange_AgentGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Exchange_AgentGroupRowChangeEventHandler(object sender, tblConfig_Attributes_Exchange_AgentGroupRowChangeEvent e);
        public partial class tblConfig_Attributes_Exchange_QueueDataTable : DSYourSiteTable<tblConfig_Attributes_Exchange_QueueRow> {
            public tblConfig_Attributes_Exchange_QueueDataTable() : base("tblConfig_Attributes_Exchange_Queue", "Pkey", typeof(System.Guid), "PublicMailAddress", typeof(string), "PublicFolderName", typeof(string), "BackOfficeURL", typeof(string), "InterflowTime", typeof(int), "RequeueTime", typeof(int), "Priority", typeof(int), "HoldRequeueTimeOut", typeof(int), "NonAvailableRequeueTime", typeof(int), "IsInterflowExternal", typeof(bool), "RequeueOnLogout", typeof(bool)) { }
            internal tblConfig_Attributes_Exchange_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PublicMailAddressColumn => Columns["PublicMailAddress"];
            public DataColumn PublicFolderNameColumn => Columns["PublicFolderName"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn InterflowTimeColumn => Columns["InterflowTime"];
            public DataColumn RequeueTimeColumn => Columns["RequeueTime"];
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn HoldRequeueTimeOutColumn => Columns["HoldRequeueTimeOut"];
            public DataColumn NonAvailableRequeueTimeColumn => Columns["NonAvailableRequeueTime"];
            public DataColumn IsInterflowExternalColumn => Columns["IsInterflowExternal"];
            public DataColumn RequeueOnLogoutColumn => Columns["RequeueOnLogout"];
            public tblConfig_Attributes_Exchange_QueueRow NewtblConfig_Attributes_Exchange_QueueRow() => (tblConfig_Attributes_Exchange_QueueRow)NewRow();
            public void AddtblConfig_Attributes_Exchange_QueueRow(tblConfig_Attributes_Exchange_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Exchange_QueueRow(tblConfig_Attributes_Exchange_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Exchange_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Exchange_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_Exchange_QueueRow { public bool RequeueOnLogout { get => (bool)this["RequeueOnLogout"]; set => this["RequeueOnLogout"] = value; } }
        public class tblConfig_Attributes_Exchange_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Exchange_QueueRowChangeEvent(tblConfig_Attributes_Exchange_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Exchange_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Exchange_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_Exchange_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_OpenMedia_QueueRow : DataRow {
            internal tblConfig_Attributes_OpenMedia_QueueRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_Attributes_OpenMedia_QueueDataTable : DSYourSiteTable<tblConfig_Attributes_OpenMedia_QueueRow> {
            public tblConfig_Attributes_OpenMedia_QueueDataTable() : base("tblConfig_Attributes_OpenMedia_Queue", "HoldRequeueTimeOut", typeof(int)) { }
            internal tblConfig_Attributes_OpenMedia_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn HoldRequeueTimeOutColumn => Columns["HoldRequeueTimeOut"];
        }
        public partial class tblConfig_Attributes_OpenMedia_QueueRow { public int HoldRequeueTimeOut { get => (int)this["HoldRequeueTimeOut"]; set => this["HoldRequeueTimeOut"] = value; } }
        public class tblConfig_Attributes_OpenMedia_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_OpenMedia_QueueRowChangeEvent(tblConfig_Attributes_OpenMedia_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_OpenMedia_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_OpenMedia_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_OpenMedia_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_SMS_AgentGroupRow : DataRow {
            internal tblConfig_Attributes_SMS_AgentGroupRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_Attributes_SMS_AgentGroupDataTable : DSYourSiteTable<tblConfig_Attributes_SMS_AgentGroupRow> {
            public tblConfig_Attributes_SMS_AgentGroupDataTable() : base("tblConfig_Attributes_SMS_AgentGroup") { }
            internal tblConfig_Attributes_SMS_AgentGroupDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_Attributes_SMS_AgentGroupRowChangeEvent : EventArgs {
            public tblConfig_Attributes_SMS_AgentGroupRowChangeEvent(tblConfig_Attributes_SMS_AgentGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_SMS_AgentGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_SMS_AgentGroupRowChangeEventHandler(object sender, tblConfig_Attributes_SMS_AgentGroupRowChangeEvent e);
        public partial class tblConfig_Attributes_SMS_QueueRow : DataRow {
            internal tblConfig_Attributes_SMS_QueueRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_Attributes_SMS_QueueDataTable : DSYourSiteTable<tblConfig_Attributes_SMS_QueueRow> {
            public tblConfig_Attributes_SMS_QueueDataTable() : base("tblConfig_Attributes_SMS_Queue") { }
            internal tblConfig_Attributes_SMS_QueueDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_Attributes_SMS_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_SMS_QueueRowChangeEvent(tblConfig_Attributes_SMS_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_SMS_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_SMS_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_SMS_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_Mitai_QueueDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnQueueUnavailableOutsideScheduleHours;
            public DataColumn QueueUnavailableOutsideScheduleHoursColumn => this.columnQueueUnavailableOutsideScheduleHours;
            private DataColumn columnEnableQueueSyncronization;
            public DataColumn EnableQueueSyncronizationColumn => this.columnEnableQueueSyncronization;
            private DataColumn columnFKQueue;
            public DataColumn FKQueueColumn => this.columnFKQueue;
            private DataColumn columnFKSchedule;
            private DataColumn columnRealTimeStatsDuringBusinessHoursOnly;
            private DataColumn columnEnableQueueControl;
            private DataColumn columnFKQueueControlPlan;
            private DataColumn columnFKQueueControlSchedule;
            private DataColumn columnCreatedOn;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedOn;
            private DataColumn columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            private DataColumn columnRedirectDestination;
            private DataColumn columnRecording1DelayStartTime;
            private DataColumn columnRecording1DialableNumber;
            private DataColumn columnRecording1InterflowDialingList;
            private DataColumn columnRecording1ReleaseDigitReceiverAfterRecording;
            private DataColumn columnRecording1EmbeddedMusicSource;
            private DataColumn columnRecording1AlternativeDialable;
            private DataColumn columnRecording2DelayStartTime;
            private DataColumn columnRecording2DialableNumber;
            private DataColumn columnRecording2InterflowDialingList;
            private DataColumn columnRecording2ReleaseDigitReceiverAfterRecording;
            private DataColumn columnRecording2EmbeddedMusicSource;
            private DataColumn columnRecording2AlternativeDialable;
            private DataColumn columnRecording3DelayStartTime;
            private DataColumn columnRecording3DialableNumber;
            private DataColumn columnRecording3InterflowDialingList;
            private DataColumn columnRecording3ReleaseDigitReceiverAfterRecording;
            private DataColumn columnRecording3EmbeddedMusicSource;
            private DataColumn columnRecording3AlternativeDialable;
            private DataColumn columnRecording4DelayStartTime;
            private DataColumn columnRecording4DialableNumber;
            private DataColumn columnRecording4InterflowDialingList;
            private DataColumn columnRecording4ReleaseDigitReceiverAfterRecording;
            private DataColumn columnRecording4EmbeddedMusicSource;
            private DataColumn columnRecording4AlternativeDialable;
            private DataColumn columnRepeatRecordingEnabled;
            private DataColumn columnRepeatRecordingInterval;
            private DataColumn columnDtmfReceiverUnavailableAction;
            private DataColumn columnDtmfReceiverUnavailableAnswerPointDialable;
            public tblConfig_Attributes_Mitai_QueueDataTable() { this.TableName = "tblConfig_Attributes_Mitai_Queue"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_Attributes_Mitai_QueueDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnQueueUnavailableOutsideScheduleHours = new DataColumn("QueueUnavailableOutsideScheduleHours", typeof(bool))); base.Columns.Add(this.columnEnableQueueSyncronization = new DataColumn("EnableQueueSyncronization", typeof(bool))); base.Columns.Add(this.columnFKQueue = new DataColumn("FKQueue", typeof(System.Guid))); base.Columns.Add(this.columnFKSchedule = new DataColumn("FKSchedule", typeof(System.Guid))); base.Columns.Add(this.columnRealTimeStatsDuringBusinessHoursOnly = new DataColumn("RealTimeStatsDuringBusinessHoursOnly", typeof(bool))); base.Columns.Add(this.columnEnableQueueControl = new DataColumn("EnableQueueControl", typeof(bool))); base.Columns.Add(this.columnFKQueueControlPlan = new DataColumn("FKQueueControlPlan", typeof(System.Guid))); base.Columns.Add(this.columnFKQueueControlSchedule = new DataColumn("FKQueueControlSchedule", typeof(System.Guid))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnRedirectDestination = new DataColumn("RedirectDestination", typeof(string))); base.Columns.Add(this.columnRecording1DelayStartTime = new DataColumn("Recording1DelayStartTime", typeof(string))); base.Columns.Add(this.columnRecording1DialableNumber = new DataColumn("Recording1DialableNumber", typeof(string))); base.Columns.Add(this.columnRecording1InterflowDialingList = new DataColumn("Recording1InterflowDialingList", typeof(int))); base.Columns.Add(this.columnRecording1ReleaseDigitReceiverAfterRecording = new DataColumn("Recording1ReleaseDigitReceiverAfterRecording", typeof(bool))); base.Columns.Add(this.columnRecording1EmbeddedMusicSource = new DataColumn("Recording1EmbeddedMusicSource", typeof(int))); base.Columns.Add(this.columnRecording1AlternativeDialable = new DataColumn("Recording1AlternativeDialable", typeof(string))); base.Columns.Add(this.columnRecording2DelayStartTime = new DataColumn("Recording2DelayStartTime", typeof(string))); base.Columns.Add(this.columnRecording2DialableNumber = new DataColumn("Recording2DialableNumber", typeof(string))); base.Columns.Add(this.columnRecording2InterflowDialingList = new DataColumn("Recording2InterflowDialingList", typeof(int))); base.Columns.Add(this.columnRecording2ReleaseDigitReceiverAfterRecording = new DataColumn("Recording2ReleaseDigitReceiverAfterRecording", typeof(bool))); base.Columns.Add(this.columnRecording2EmbeddedMusicSource = new DataColumn("Recording2EmbeddedMusicSource", typeof(int))); base.Columns.Add(this.columnRecording2AlternativeDialable = new DataColumn("Recording2AlternativeDialable", typeof(string))); base.Columns.Add(this.columnRecording3DelayStartTime = new DataColumn("Recording3DelayStartTime", typeof(string))); base.Columns.Add(this.columnRecording3DialableNumber = new DataColumn("Recording3DialableNumber", typeof(string))); base.Columns.Add(this.columnRecording3InterflowDialingList = new DataColumn("Recording3InterflowDialingList", typeof(int))); base.Columns.Add(this.columnRecording3ReleaseDigitReceiverAfterRecording = new DataColumn("Recording3ReleaseDigitReceiverAfterRecording", typeof(bool))); base.Columns.Add(this.columnRecording3EmbeddedMusicSource = new DataColumn("Recording3EmbeddedMusicSource", typeof(int))); base.Columns.Add(this.columnRecording3AlternativeDialable = new DataColumn("Recording3AlternativeDialable", typeof(string))); base.Columns.Add(this.columnRecording4DelayStartTime = new DataColumn("Recording4DelayStartTime", typeof(string))); base.Columns.Add(this.columnRecording4DialableNumber = new DataColumn("Recording4DialableNumber", typeof(string))); base.Columns.Add(this.columnRecording4InterflowDialingList = new DataColumn("Recording4InterflowDialingList", typeof(int))); base.Columns.Add(this.columnRecording4ReleaseDigitReceiverAfterRecording = new DataColumn("Recording4ReleaseDigitReceiverAfterRecording", typeof(bool))); base.Columns.Add(this.columnRecording4EmbeddedMusicSource = new DataColumn("Recording4EmbeddedMusicSource", typeof(int))); base.Columns.Add(this.columnRecording4AlternativeDialable = new DataColumn("Recording4AlternativeDialable", typeof(string))); base.Columns.Add(this.columnRepeatRecordingEnabled = new DataColumn("RepeatRecordingEnabled", typeof(bool))); base.Columns.Add(this.columnRepeatRecordingInterval = new DataColumn("RepeatRecordingInterval", typeof(string))); base.Columns.Add(this.columnDtmfReceiverUnavailableAction = new DataColumn("DtmfReceiverUnavailableAction", typeof(int))); base.Columns.Add(this.columnDtmfReceiverUnavailableAnswerPointDialable = new DataColumn("DtmfReceiverUnavailableAnswerPointDialable", typeof(string))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_Attributes_Mitai_QueueRow NewtblConfig_Attributes_Mitai_QueueRow() => (tblConfig_Attributes_Mitai_QueueRow)this.NewRow();
            public void RemovetblConfig_Attributes_Mitai_QueueRow(tblConfig_Attributes_Mitai_QueueRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_Attributes_Mitai_QueueRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_Attributes_Mitai_QueueRow(builder);
            private tblConfig_Attributes_Mitai_QueueRowChangeEventHandler alh;
            private tblConfig_Attributes_Mitai_QueueRowChangeEventHandler ali;
            private tblConfig_Attributes_Mitai_QueueRowChangeEventHandler alj;
            private tblConfig_Attributes_Mitai_QueueRowChangeEventHandler alk;
        }
        public class tblConfig_Attributes_Mitai_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Mitai_QueueRowChangeEvent(tblConfig_Attributes_Mitai_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Mitai_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Mitai_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_Mitai_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_User_EmployeeDataTable : DSYourSiteTable<tblConfig_Attributes_User_EmployeeRow> {
            public tblConfig_Attributes_User_EmployeeDataTable() : base("tblConfig_Attributes_User_Employee", "Pkey", typeof(System.Guid), "LoginUserName", typeof(string), "Password", typeof(string), "Created", typeof(System.DateTime), "LastLogin", typeof(System.DateTime), "FKRealtimeSite", typeof(System.Guid), "FKSecurityRole", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "MailServer", typeof(string), "PreferredPrinter", typeof(string), "PrintLocally", typeof(bool), "UseEmpEmailForReportDistribution", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_User_EmployeeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn LoginUserNameColumn => Columns["LoginUserName"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn CreatedColumn => Columns["Created"];
            public DataColumn LastLoginColumn => Columns["LastLogin"];
            public DataColumn FKRealtimeSiteColumn => Columns["FKRealtimeSite"];
            public DataColumn FKSecurityRoleColumn => Columns["FKSecurityRole"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn MailServerColumn => Columns["MailServer"];
            public DataColumn PreferredPrinterColumn => Columns["PreferredPrinter"];
            public DataColumn PrintLocallyColumn => Columns["PrintLocally"];
            public DataColumn UseEmpEmailForReportDistributionColumn => Columns["UseEmpEmailForReportDistribution"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_User_EmployeeRow NewtblConfig_Attributes_User_EmployeeRow() => (tblConfig_Attributes_User_EmployeeRow)NewRow();
            public void AddtblConfig_Attributes_User_EmployeeRow(tblConfig_Attributes_User_EmployeeRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_User_EmployeeRow(tblConfig_Attributes_User_EmployeeRow row) => Rows.Remove(row);
            public tblConfig_Attributes_User_EmployeeRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_User_EmployeeRow)Rows.Find(Pkey);
        }
        public class tblConfig_Attributes_User_EmployeeRowChangeEvent : EventArgs {
            public tblConfig_Attributes_User_EmployeeRowChangeEvent(tblConfig_Attributes_User_EmployeeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_User_EmployeeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_User_EmployeeRowChangeEventHandler(object sender, tblConfig_Attributes_User_EmployeeRowChangeEvent e);
        public partial class tblConfig_DNISDataTable : DSYourSiteTable<tblConfig_DNISRow> {
            public tblConfig_DNISDataTable() : base("tblConfig_DNIS", "Pkey", typeof(System.Guid), "Name", typeof(string), "Service_Level", typeof(int), "Short_Abd", typeof(int), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "FKNode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "PhoneNumber", typeof(string)) { }
            internal tblConfig_DNISDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Service_LevelColumn => Columns["Service_Level"];
            public DataColumn Short_AbdColumn => Columns["Short_Abd"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn PhoneNumberColumn => Columns["PhoneNumber"];
            public tblConfig_DNISRow NewtblConfig_DNISRow() => (tblConfig_DNISRow)NewRow();
            public void AddtblConfig_DNISRow(tblConfig_DNISRow row) => Rows.Add(row);
            public void RemovetblConfig_DNISRow(tblConfig_DNISRow row) => Rows.Remove(row);
            public tblConfig_DNISRow FindByPkey(System.Guid Pkey) => (tblConfig_DNISRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_DNISRow { public string PhoneNumber { get => (string)this[this.tabletblConfig_DNIS.PhoneNumberColumn]; set => this[this.tabletblConfig_DNIS.PhoneNumberColumn] = value; } }
        public partial class tblConfig_DNISRow { public bool IsPhoneNumberNull() => this.IsNull("PhoneNumber"); }
        public class tblConfig_DNISRowChangeEvent : EventArgs {
            public tblConfig_DNISRowChangeEvent(tblConfig_DNISRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_DNISRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_DNISRowChangeEventHandler(object sender, tblConfig_DNISRowChangeEvent e);
        public partial class tblConfig_DNISGroupDataTable : DSYourSiteTable<tblConfig_DNISGroupRow> {
            public tblConfig_DNISGroupDataTable() : base("tblConfig_DNISGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_DNISGroupDataTable(DataTable table) : base(table) { }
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
            public tblConfig_DNISGroupRow NewtblConfig_DNISGroupRow() => (tblConfig_DNISGroupRow)NewRow();
            public void AddtblConfig_DNISGroupRow(tblConfig_DNISGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_DNISGroupRow(tblConfig_DNISGroupRow row) => Rows.Remove(row);
            public tblConfig_DNISGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_DNISGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_DNISGroupRowChangeEvent : EventArgs {
            public tblConfig_DNISGroupRowChangeEvent(tblConfig_DNISGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_DNISGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_DNISGroupRowChangeEventHandler(object sender, tblConfig_DNISGroupRowChangeEvent e);
        public partial class tblConfig_DNISGroupMembersDataTable : DSYourSiteTable<tblConfig_DNISGroupMembersRow> {
            public tblConfig_DNISGroupMembersDataTable() : base("tblConfig_DNISGroupMembers", "FKDNIS", typeof(System.Guid), "FKDNISGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_DNISGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKDNISColumn => Columns["FKDNIS"];
            public DataColumn FKDNISGroupColumn => Columns["FKDNISGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_DNISGroupMembersRow NewtblConfig_DNISGroupMembersRow() => (tblConfig_DNISGroupMembersRow)NewRow();
            public void AddtblConfig_DNISGroupMembersRow(tblConfig_DNISGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_DNISGroupMembersRow(tblConfig_DNISGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_DNISGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_DNISGroupMembersRowChangeEvent(tblConfig_DNISGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_DNISGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_DNISGroupMembersRowChangeEventHandler(object sender, tblConfig_DNISGroupMembersRowChangeEvent e);
        public partial class tblConfig_EmployeeDataTable : DSYourSiteTable<tblConfig_EmployeeRow> {
            public tblConfig_EmployeeDataTable() : base("tblConfig_Employee", "Pkey", typeof(System.Guid), "FirstName", typeof(string), "LastName", typeof(string), "MiddleName", typeof(string), "Suffix", typeof(string), "Reporting", typeof(string), "Active_Date", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "EmailAddress", typeof(string), "IsScheduled", typeof(bool), "IsSupervisor", typeof(bool), "SubscriberPlanID", typeof(System.Guid), "NickName", typeof(string), "SupervisorID", typeof(System.Guid), "IsActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "Phone", typeof(string), "StreetAddress", typeof(string), "ZipPostal", typeof(string), "Pager", typeof(string), "StateProvince", typeof(string), "City", typeof(string), "Country", typeof(System.Guid), "BirthDate", typeof(System.DateTime), "Fax", typeof(string), "BusinessPhone", typeof(string), "ECName", typeof(string), "ECRelationship", typeof(string), "ECPhone", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "AssociatedIdentity", typeof(string), "ExistsInAD", typeof(bool), "TelephonyEndPointType", typeof(int), "SupervisorLicenseType", typeof(int), "FKWorkLoad", typeof(System.Guid), "HasLicenseForMCC", typeof(bool), "HasLicenseForVoice", typeof(bool), "HasLicenseForScreenPop", typeof(bool), "PhotoUrl", typeof(string), "SipAddress", typeof(string), "LineURI", typeof(string), "CloudlinkId", typeof(string), "IsMaySeeAllQueuesEnabled", typeof(bool), "CloudLinkChatEnabled", typeof(bool)) { HasLicenseForVoiceColumn.DefaultValue = false; HasLicenseForMCCColumn.DefaultValue = false; HasLicenseForScreenPopColumn.DefaultValue = false; Columns["Auto_Programmed"].DefaultValue = false; Columns["IsScheduled"].DefaultValue = false; Columns["IsSupervisor"].DefaultValue = false; }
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
        public class tblConfig_EmployeeRowChangeEvent : EventArgs {
            public tblConfig_EmployeeRowChangeEvent(tblConfig_EmployeeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_EmployeeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_EmployeeExtensionMembersDataTable : DSYourSiteTable<tblConfig_EmployeeExtensionMembersRow> {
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
            public tblConfig_EmployeeExtensionMembersRow FindByFKEmployeeFKExtension(System.Guid FKEmployee, System.Guid FKExtension) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && Equals(r["FKEmployee"], FKEmployee) && Equals(r["FKExtension"], FKExtension));
        }
        public class tblConfig_EmployeeExtensionMembersRowChangeEvent : EventArgs {
            public tblConfig_EmployeeExtensionMembersRowChangeEvent(tblConfig_EmployeeExtensionMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_EmployeeExtensionMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_EmployeeGroupDataTable : DSYourSiteTable<tblConfig_EmployeeGroupRow> {
            public tblConfig_EmployeeGroupDataTable() : base("tblConfig_EmployeeGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_EmployeeGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_EmployeeGroupRow NewtblConfig_EmployeeGroupRow() => (tblConfig_EmployeeGroupRow)NewRow();
            public void AddtblConfig_EmployeeGroupRow(tblConfig_EmployeeGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeGroupRow(tblConfig_EmployeeGroupRow row) => Rows.Remove(row);
            public tblConfig_EmployeeGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_EmployeeGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_EmployeeGroupRowChangeEvent : EventArgs {
            public tblConfig_EmployeeGroupRowChangeEvent(tblConfig_EmployeeGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_EmployeeGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_EmployeeGroupMembersDataTable : DSYourSiteTable<tblConfig_EmployeeGroupMembersRow> {
            public tblConfig_EmployeeGroupMembersDataTable() : base("tblConfig_EmployeeGroupMembers", "FKEmployee", typeof(System.Guid), "FKEmployeeGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_EmployeeGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKEmployeeGroupColumn => Columns["FKEmployeeGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_EmployeeGroupMembersRow NewtblConfig_EmployeeGroupMembersRow() => (tblConfig_EmployeeGroupMembersRow)NewRow();
            public void AddtblConfig_EmployeeGroupMembersRow(tblConfig_EmployeeGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_EmployeeGroupMembersRow(tblConfig_EmployeeGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_EmployeeGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_EmployeeGroupMembersRowChangeEvent(tblConfig_EmployeeGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_EmployeeGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_Exchange_ResponseDataTable : DSYourSiteTable<tblConfig_Exchange_ResponseRow> {
            public tblConfig_Exchange_ResponseDataTable() : base("tblConfig_Exchange_Response", "Pkey", typeof(System.Guid), "Description", typeof(string), "Body", typeof(string), "isHTML", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Exchange_ResponseDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn BodyColumn => Columns["Body"];
            public DataColumn isHTMLColumn => Columns["isHTML"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Exchange_ResponseRow NewtblConfig_Exchange_ResponseRow() => (tblConfig_Exchange_ResponseRow)NewRow();
            public void AddtblConfig_Exchange_ResponseRow(tblConfig_Exchange_ResponseRow row) => Rows.Add(row);
            public void RemovetblConfig_Exchange_ResponseRow(tblConfig_Exchange_ResponseRow row) => Rows.Remove(row);
            public tblConfig_Exchange_ResponseRow FindByPkey(System.Guid Pkey) => (tblConfig_Exchange_ResponseRow)Rows.Find(Pkey);
        }
        public class tblConfig_Exchange_ResponseRowChangeEvent : EventArgs {
            public tblConfig_Exchange_ResponseRowChangeEvent(tblConfig_Exchange_ResponseRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Exchange_ResponseRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_ExtensionDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnReporting;
            public DataColumn ReportingColumn => this.columnReporting;
            private DataColumn columnLast_Modified;
            public DataColumn Last_ModifiedColumn => this.columnLast_Modified;
            private DataColumn columnAuto_Programmed;
            public DataColumn Auto_ProgrammedColumn => this.columnAuto_Programmed;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnFKVoiceNode;
            public DataColumn FKVoiceNodeColumn => this.columnFKVoiceNode;
            private DataColumn columnFKExtensionType;
            public DataColumn FKExtensionTypeColumn => this.columnFKExtensionType;
            private DataColumn columnIsCosted;
            public DataColumn IsCostedColumn => this.columnIsCosted;
            private DataColumn columnFKFailOver;
            public DataColumn FKFailOverColumn => this.columnFKFailOver;
            private DataColumn columnIQPortID;
            private DataColumn columnisActive;
            private DataColumn columnIsRealTime;
            private DataColumn columnIsEnabledForMitai;
            private DataColumn columnExistsOnPBX;
            private DataColumn columnCreatedOn;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedOn;
            private DataColumn columnModifiedBy;
            private DataColumn columnPreviousOwner;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            private DataColumn columnFKComputer;
            private DataColumn columnPortState;
            private DataColumn columnFKCallflow;
            private DataColumn columnIPAddress;
            private DataColumn columnFkCos;
            private DataColumn columnIsExternalHotDeskUserEnabled;
            private DataColumn columnIsGeneralBusinessHotdesking;
            private DataColumn columnVirtualPortIdentifier;
            private DataColumn columnHotDeskUserExternalDialingPrefix;
            private DataColumn columnHotDeskUserExternalNumber;
            public tblConfig_ExtensionDataTable() { this.TableName = "tblConfig_Extension"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_ExtensionDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
        }
        public partial class tblConfig_ExtensionRow { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey((Guid)this["FKNode"]); set => this["FKNode"] = value.Pkey; } }
        public partial class tblConfig_ExtensionRow { public string HotDeskUserExternalDialingPrefix { get => (string)this["HotDeskUserExternalDialingPrefix"]; set => this["HotDeskUserExternalDialingPrefix"] = value; } public string HotDeskUserExternalNumber { get => (string)this["HotDeskUserExternalNumber"]; set => this["HotDeskUserExternalNumber"] = value; } }
        public partial class tblConfig_ExtensionRow { public bool IsFKFailOverNull() => this.IsNull(this.tabletblConfig_Extension.FKFailOverColumn); }
        public partial class tblConfig_ExtensionRow { public bool IsFKVoiceNodeNull() => this.IsNull(this.tabletblConfig_Extension.FKVoiceNodeColumn); }
        public partial class tblConfig_ExtensionDataTable { public DataColumn ServiceLevelColumn => this.Columns["ServiceLevel"]; public DataColumn AcdEnabledColumn => this.Columns["AcdEnabled"]; }
        public partial class tblConfig_ExtensionRow { public int ServiceLevel { get => (int)this["ServiceLevel"]; set => this["ServiceLevel"] = value; } }
        public partial class tblConfig_ExtensionRow { public bool AcdEnabled { get => (bool)this["AcdEnabled"]; set => this["AcdEnabled"] = value; } }
        public partial class tblConfig_ExtensionRow { public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows() => ((DSYourSite)this.Table.DataSet).tblConfig_EmployeeExtensionMembers.Where(r => r.RowState != DataRowState.Deleted && Equals(r["FKExtension"], this.Pkey)).ToArray(); }
        public class tblConfig_ExtensionRowChangeEvent : EventArgs {
            public tblConfig_ExtensionRowChangeEvent(tblConfig_ExtensionRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ExtensionRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_ExtensionGroupDataTable : DSYourSiteTable<tblConfig_ExtensionGroupRow> {
            public tblConfig_ExtensionGroupDataTable() : base("tblConfig_ExtensionGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Last_Modified", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "Reporting", typeof(string), "FKExtensionType", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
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
            public tblConfig_ExtensionGroupRow NewtblConfig_ExtensionGroupRow() => (tblConfig_ExtensionGroupRow)NewRow();
            public void AddtblConfig_ExtensionGroupRow(tblConfig_ExtensionGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_ExtensionGroupRow(tblConfig_ExtensionGroupRow row) => Rows.Remove(row);
            public tblConfig_ExtensionGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_ExtensionGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_ExtensionGroupRowChangeEvent : EventArgs {
            public tblConfig_ExtensionGroupRowChangeEvent(tblConfig_ExtensionGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ExtensionGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_ExtensionGroupMembersDataTable : DSYourSiteTable<tblConfig_ExtensionGroupMembersRow> {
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
        public class tblConfig_ExtensionGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_ExtensionGroupMembersRowChangeEvent(tblConfig_ExtensionGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ExtensionGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_GatewayMediaServerRow : DataRow {
            internal tblConfig_GatewayMediaServerRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_GatewayMediaServerDataTable : DSYourSiteTable<tblConfig_GatewayMediaServerRow> {
            public tblConfig_GatewayMediaServerDataTable() : base("tblConfig_GatewayMediaServer") { }
            internal tblConfig_GatewayMediaServerDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_GatewayMediaServerRowChangeEvent : EventArgs {
            public tblConfig_GatewayMediaServerRowChangeEvent(tblConfig_GatewayMediaServerRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_GatewayMediaServerRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueActionDataTable : DSYourSiteTable<tblConfig_IQueueActionRow> {
            public tblConfig_IQueueActionDataTable() : base("tblConfig_IQueueAction", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "FKMediaServerID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn AutoProgrammedColumn => Columns["AutoProgrammed"];
            public DataColumn FKMediaServerIDColumn => Columns["FKMediaServerID"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueActionRow NewtblConfig_IQueueActionRow() => (tblConfig_IQueueActionRow)NewRow();
            public void AddtblConfig_IQueueActionRow(tblConfig_IQueueActionRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionRow(tblConfig_IQueueActionRow row) => Rows.Remove(row);
            public tblConfig_IQueueActionRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueActionRow)Rows.Find(Pkey);
        }
        public class tblConfig_IQueueActionRowChangeEvent : EventArgs {
            public tblConfig_IQueueActionRowChangeEvent(tblConfig_IQueueActionRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueActionRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueActionGroupDataTable : DSYourSiteTable<tblConfig_IQueueActionGroupRow> {
            public tblConfig_IQueueActionGroupDataTable() : base("tblConfig_IQueueActionGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "AutoProgrammed", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn AutoProgrammedColumn => Columns["AutoProgrammed"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueActionGroupRow NewtblConfig_IQueueActionGroupRow() => (tblConfig_IQueueActionGroupRow)NewRow();
            public void AddtblConfig_IQueueActionGroupRow(tblConfig_IQueueActionGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionGroupRow(tblConfig_IQueueActionGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueActionGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueActionGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_IQueueActionGroupRowChangeEvent : EventArgs {
            public tblConfig_IQueueActionGroupRowChangeEvent(tblConfig_IQueueActionGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueActionGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueActionGroupMembersDataTable : DSYourSiteTable<tblConfig_IQueueActionGroupMembersRow> {
            public tblConfig_IQueueActionGroupMembersDataTable() : base("tblConfig_IQueueActionGroupMembers", "FKIQueueVoiceMenu", typeof(System.Guid), "FKIQueueVoiceMenuGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueActionGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKIQueueVoiceMenuColumn => Columns["FKIQueueVoiceMenu"];
            public DataColumn FKIQueueVoiceMenuGroupColumn => Columns["FKIQueueVoiceMenuGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueActionGroupMembersRow NewtblConfig_IQueueActionGroupMembersRow() => (tblConfig_IQueueActionGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueActionGroupMembersRow(tblConfig_IQueueActionGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueActionGroupMembersRow(tblConfig_IQueueActionGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_IQueueActionGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_IQueueActionGroupMembersRowChangeEvent(tblConfig_IQueueActionGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueActionGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueExitReasonDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnReporting;
            public DataColumn ReportingColumn => this.columnReporting;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnAutoProgrammed;
            public DataColumn AutoProgrammedColumn => this.columnAutoProgrammed;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnFKMediaServerID;
            public DataColumn FKMediaServerIDColumn => this.columnFKMediaServerID;
            public tblConfig_IQueueExitReasonDataTable() { this.TableName = "tblConfig_IQueueExitReason"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_IQueueExitReasonDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            public int Count => this.Rows.Count;
            public tblConfig_IQueueExitReasonRow this[int index] => (tblConfig_IQueueExitReasonRow)this.Rows[index];
            private tblConfig_IQueueExitReasonRowChangeEventHandler anw;
            private tblConfig_IQueueExitReasonRowChangeEventHandler anx;
            private tblConfig_IQueueExitReasonRowChangeEventHandler anu;
            private tblConfig_IQueueExitReasonRowChangeEventHandler anv;
        }
        public class tblConfig_IQueueExitReasonRowChangeEvent : EventArgs {
            public tblConfig_IQueueExitReasonRowChangeEvent(tblConfig_IQueueExitReasonRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueExitReasonRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueDataTable {
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnReporting = new DataColumn("Reporting", typeof(string))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnAutoProgrammed = new DataColumn("AutoProgrammed", typeof(bool))); base.Columns.Add(this.columnFKMediaServerID = new DataColumn("FKMediaServerID", typeof(System.Guid))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_IQueueVoiceCallbackQueueRow NewtblConfig_IQueueVoiceCallbackQueueRow() => (tblConfig_IQueueVoiceCallbackQueueRow)this.NewRow();
            public void RemovetblConfig_IQueueVoiceCallbackQueueRow(tblConfig_IQueueVoiceCallbackQueueRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_IQueueVoiceCallbackQueueRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_IQueueVoiceCallbackQueueRow(builder);
            private tblConfig_IQueueExitReasonRowChangeEventHandler anw;
            private tblConfig_IQueueExitReasonRowChangeEventHandler anx;
        }
        public class tblConfig_IQueueVoiceCallbackQueueRowChangeEvent : EventArgs {
            public tblConfig_IQueueVoiceCallbackQueueRowChangeEvent(tblConfig_IQueueVoiceCallbackQueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueVoiceCallbackQueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupDataTable : DSYourSiteTable<tblConfig_IQueueVoiceCallbackQueueGroupRow> {
            public tblConfig_IQueueVoiceCallbackQueueGroupDataTable() : base("tblConfig_IQueueVoiceCallbackQueueGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "Last_Modified", typeof(System.DateTime), "AutoProgrammer", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueVoiceCallbackQueueGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn AutoProgrammerColumn => Columns["AutoProgrammer"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueVoiceCallbackQueueGroupRow NewtblConfig_IQueueVoiceCallbackQueueGroupRow() => (tblConfig_IQueueVoiceCallbackQueueGroupRow)NewRow();
            public void AddtblConfig_IQueueVoiceCallbackQueueGroupRow(tblConfig_IQueueVoiceCallbackQueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueVoiceCallbackQueueGroupRow(tblConfig_IQueueVoiceCallbackQueueGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueVoiceCallbackQueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueVoiceCallbackQueueGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_IQueueVoiceCallbackQueueGroupRowChangeEvent : EventArgs {
            public tblConfig_IQueueVoiceCallbackQueueGroupRowChangeEvent(tblConfig_IQueueVoiceCallbackQueueGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueVoiceCallbackQueueGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable : DSYourSiteTable<tblConfig_IQueueVoiceCallbackQueueGroupMembersRow> {
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable() : base("tblConfig_IQueueVoiceCallbackQueueGroupMembers", "FKIQueueVoiceCallbackQueue", typeof(System.Guid), "FKIQueueVoiceCallbackQueueGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKIQueueVoiceCallbackQueueColumn => Columns["FKIQueueVoiceCallbackQueue"];
            public DataColumn FKIQueueVoiceCallbackQueueGroupColumn => Columns["FKIQueueVoiceCallbackQueueGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRow NewtblConfig_IQueueVoiceCallbackQueueGroupMembersRow() => (tblConfig_IQueueVoiceCallbackQueueGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueVoiceCallbackQueueGroupMembersRow(tblConfig_IQueueVoiceCallbackQueueGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueVoiceCallbackQueueGroupMembersRow(tblConfig_IQueueVoiceCallbackQueueGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_IQueueVoiceCallbackQueueGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRowChangeEvent(tblConfig_IQueueVoiceCallbackQueueGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueVoiceCallbackQueueGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueDataTable : DSYourSiteTable<tblConfig_IQueueWebCallbackQueueRow> {
            public tblConfig_IQueueWebCallbackQueueDataTable() : base("tblConfig_IQueueWebCallbackQueue", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "FKMediaServerID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueWebCallbackQueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn AutoProgrammedColumn => Columns["AutoProgrammed"];
            public DataColumn FKMediaServerIDColumn => Columns["FKMediaServerID"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueWebCallbackQueueRow NewtblConfig_IQueueWebCallbackQueueRow() => (tblConfig_IQueueWebCallbackQueueRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueRow(tblConfig_IQueueWebCallbackQueueRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueRow(tblConfig_IQueueWebCallbackQueueRow row) => Rows.Remove(row);
            public tblConfig_IQueueWebCallbackQueueRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueWebCallbackQueueRow)Rows.Find(Pkey);
        }
        public class tblConfig_IQueueWebCallbackQueueRowChangeEvent : EventArgs {
            public tblConfig_IQueueWebCallbackQueueRowChangeEvent(tblConfig_IQueueWebCallbackQueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueWebCallbackQueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupDataTable : DSYourSiteTable<tblConfig_IQueueWebCallbackQueueGroupRow> {
            public tblConfig_IQueueWebCallbackQueueGroupDataTable() : base("tblConfig_IQueueWebCallbackQueueGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "AutoProgrammed", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueWebCallbackQueueGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn AutoProgrammedColumn => Columns["AutoProgrammed"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueWebCallbackQueueGroupRow NewtblConfig_IQueueWebCallbackQueueGroupRow() => (tblConfig_IQueueWebCallbackQueueGroupRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueGroupRow(tblConfig_IQueueWebCallbackQueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueGroupRow(tblConfig_IQueueWebCallbackQueueGroupRow row) => Rows.Remove(row);
            public tblConfig_IQueueWebCallbackQueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_IQueueWebCallbackQueueGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_IQueueWebCallbackQueueGroupRowChangeEvent : EventArgs {
            public tblConfig_IQueueWebCallbackQueueGroupRowChangeEvent(tblConfig_IQueueWebCallbackQueueGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueWebCallbackQueueGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_IQueueWebCallbackQueueGroupMembersDataTable : DSYourSiteTable<tblConfig_IQueueWebCallbackQueueGroupMembersRow> {
            public tblConfig_IQueueWebCallbackQueueGroupMembersDataTable() : base("tblConfig_IQueueWebCallbackQueueGroupMembers", "FKIQueueWebCallbackQueue", typeof(System.Guid), "FKIQueueWebCallbackQueueGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_IQueueWebCallbackQueueGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKIQueueWebCallbackQueueColumn => Columns["FKIQueueWebCallbackQueue"];
            public DataColumn FKIQueueWebCallbackQueueGroupColumn => Columns["FKIQueueWebCallbackQueueGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_IQueueWebCallbackQueueGroupMembersRow NewtblConfig_IQueueWebCallbackQueueGroupMembersRow() => (tblConfig_IQueueWebCallbackQueueGroupMembersRow)NewRow();
            public void AddtblConfig_IQueueWebCallbackQueueGroupMembersRow(tblConfig_IQueueWebCallbackQueueGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_IQueueWebCallbackQueueGroupMembersRow(tblConfig_IQueueWebCallbackQueueGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_IQueueWebCallbackQueueGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_IQueueWebCallbackQueueGroupMembersRowChangeEvent(tblConfig_IQueueWebCallbackQueueGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_IQueueWebCallbackQueueGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_MakeBusyReasonCodeDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnReporting;
            public DataColumn ReportingColumn => this.columnReporting;
            private DataColumn columnAuto_Programmed;
            public DataColumn Auto_ProgrammedColumn => this.columnAuto_Programmed;
            private DataColumn columnLast_Modified;
            public DataColumn Last_ModifiedColumn => this.columnLast_Modified;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnFKSite;
            public DataColumn FKSiteColumn => this.columnFKSite;
            public tblConfig_MakeBusyReasonCodeDataTable() { this.TableName = "tblConfig_MakeBusyReasonCode"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_MakeBusyReasonCodeDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnReporting = base.Columns["Reporting"]; this.columnAuto_Programmed = base.Columns["Auto_Programmed"]; this.columnLast_Modified = base.Columns["Last_Modified"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; this.columnFKSite = base.Columns["FKSite"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnReporting = new DataColumn("Reporting", typeof(string))); base.Columns.Add(this.columnAuto_Programmed = new DataColumn("Auto_Programmed", typeof(bool))); base.Columns.Add(this.columnLast_Modified = new DataColumn("Last_Modified", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; base.Columns.Add(this.columnFKSite = new DataColumn("FKSite", typeof(System.Guid))); }
            public int Count => this.Rows.Count;
            public tblConfig_MakeBusyReasonCodeRow this[int index] => (tblConfig_MakeBusyReasonCodeRow)this.Rows[index];
            public tblConfig_MakeBusyReasonCodeRow NewtblConfig_MakeBusyReasonCodeRow() => (tblConfig_MakeBusyReasonCodeRow)this.NewRow();
            public void AddtblConfig_MakeBusyReasonCodeRow(tblConfig_MakeBusyReasonCodeRow row) { this.Rows.Add(row); }
            public void RemovetblConfig_MakeBusyReasonCodeRow(tblConfig_MakeBusyReasonCodeRow row) { this.Rows.Remove(row); }
            public tblConfig_MakeBusyReasonCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_MakeBusyReasonCodeRow)this.Rows.Find(Pkey);
            protected override Type GetRowType() => typeof(tblConfig_MakeBusyReasonCodeRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_MakeBusyReasonCodeRow(builder);
            protected override DataTable CreateInstance() => new tblConfig_MakeBusyReasonCodeDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
        }
        public class tblConfig_MakeBusyReasonCodeRowChangeEvent : EventArgs {
            public tblConfig_MakeBusyReasonCodeRowChangeEvent(tblConfig_MakeBusyReasonCodeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_MakeBusyReasonCodeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueDataTable {
            private DataColumn columnDialable;
            private DataColumn columnFKNode;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnReporting;
            public DataColumn ReportingColumn => this.columnReporting;
            private DataColumn columnIsReseizeTimeEnabled;
            private DataColumn columnReseizeTimerValue;
            private DataColumn columnFKAgentWorkflow;
            private DataColumn columnFKMusicOnHoldPlaylist;
            private DataColumn columnFKMediaWorkflow;
            private DataColumn columnIsAgentAutoAnswerEnabled;
            private DataColumn columnFKHPiQWorkflow;
            private DataColumn columnFKBusinessHourProfileForRealTimeAndReporting;
            private DataColumn columnInterflowDirectoryNumber;
            private DataColumn columnUnavailableAnswerPointDirectoryNumber;
            private DataColumn columnLastModifiedIdentity;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            private DataColumn columnFKQueueDestinationAbandon;
            private DataColumn columnFKCallbackQueueCondition;
            private DataColumn columnCallbackQueueConditionData;
            private DataColumn columnFKOutboundCallbackWorkflowAbandon;
            private DataColumn columnFKInQueueRoutingWorkflow;
            private DataColumn columnFKQueueControlPlan;
            private DataColumn columnFKQueueControlSchedule;
            private DataColumn columnLast_Modified;
            private DataColumn columnShort_Abd;
            private DataColumn columnShort_Talk;
            private DataColumn columnService_Level;
            private DataColumn columnAuto_Programmed;
            private DataColumn columnServiceLevelGoalPercentage;
            private DataColumn columnGenerateRealTimeStatsDuringBusHoursOnly;
            private DataColumn columnPriority;
            private DataColumn columnInterflow;
            private DataColumn columnInterflowTimeSeconds;
            private DataColumn columnAllowOverflowToInterflowBeforeTimeOut;
            private DataColumn columnRealTimeEventsEnabled;
            private DataColumn columnExistsOnPBX;
            private DataColumn columnInterflowEnabled;
            private DataColumn columnisActive;
            private DataColumn columnIsRealTime;
            private DataColumn columnCreatedOn;
            private DataColumn columnModifiedOn;
            private DataColumn columnIsEnabledForMitai;
            private DataColumn columnIncludeWorkTimer;
            private DataColumn columnIsClassificationCodeMandatory;
            private DataColumn columnWrapUpTimerValue;
            private DataColumn columnIsWrapUpTimeEnabled;
            private DataColumn columnClassificationCodeCancelsWorkTimer;
            private DataColumn columnEnableQueueForWebCallbacks;
            private DataColumn columnEnableQueueControl;
            private DataColumn columnQueueType;
            public tblConfig_QueueDataTable() { this.TableName = "tblConfig_Queue"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_QueueDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            private void InitClass() { base.Columns.Add(this.columnDialable = new DataColumn("Dialable", typeof(string))); base.Columns.Add(this.columnFKNode = new DataColumn("FKNode", typeof(System.Guid))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnReporting = new DataColumn("Reporting", typeof(string))); base.Columns.Add(this.columnIsReseizeTimeEnabled = new DataColumn("IsReseizeTimeEnabled", typeof(bool)) { DefaultValue = true }); base.Columns.Add(this.columnReseizeTimerValue = new DataColumn("ReseizeTimerValue", typeof(int)) { DefaultValue = 120 }); base.Columns.Add(this.columnFKAgentWorkflow = new DataColumn("FKAgentWorkflow", typeof(System.Guid))); base.Columns.Add(this.columnFKMusicOnHoldPlaylist = new DataColumn("FKMusicOnHoldPlaylist", typeof(System.Guid))); base.Columns.Add(this.columnFKMediaWorkflow = new DataColumn("FKMediaWorkflow", typeof(System.Guid))); base.Columns.Add(this.columnIsAgentAutoAnswerEnabled = new DataColumn("IsAgentAutoAnswerEnabled", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnFKHPiQWorkflow = new DataColumn("FKHPiQWorkflow", typeof(System.Guid))); base.Columns.Add(this.columnFKBusinessHourProfileForRealTimeAndReporting = new DataColumn("FKBusinessHourProfileForRealTimeAndReporting", typeof(System.Guid))); base.Columns.Add(this.columnInterflowDirectoryNumber = new DataColumn("InterflowDirectoryNumber", typeof(string))); base.Columns.Add(this.columnUnavailableAnswerPointDirectoryNumber = new DataColumn("UnavailableAnswerPointDirectoryNumber", typeof(string))); base.Columns.Add(this.columnLastModifiedIdentity = new DataColumn("LastModifiedIdentity", typeof(string))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(string))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(string))); base.Columns.Add(this.columnFKQueueDestinationAbandon = new DataColumn("FKQueueDestinationAbandon", typeof(string))); base.Columns.Add(this.columnFKCallbackQueueCondition = new DataColumn("FKCallbackQueueCondition", typeof(string))); base.Columns.Add(this.columnCallbackQueueConditionData = new DataColumn("CallbackQueueConditionData", typeof(string))); base.Columns.Add(this.columnFKOutboundCallbackWorkflowAbandon = new DataColumn("FKOutboundCallbackWorkflowAbandon", typeof(string))); base.Columns.Add(this.columnFKInQueueRoutingWorkflow = new DataColumn("FKInQueueRoutingWorkflow", typeof(string))); base.Columns.Add(this.columnFKQueueControlPlan = new DataColumn("FKQueueControlPlan", typeof(string))); base.Columns.Add(this.columnFKQueueControlSchedule = new DataColumn("FKQueueControlSchedule", typeof(System.Guid))); base.Columns.Add(this.columnLast_Modified = new DataColumn("Last_Modified", typeof(System.DateTime))); base.Columns.Add(this.columnShort_Abd = new DataColumn("Short_Abd", typeof(int)) { DefaultValue = 0 }); base.Columns.Add(this.columnShort_Talk = new DataColumn("Short_Talk", typeof(int))); base.Columns.Add(this.columnService_Level = new DataColumn("Service_Level", typeof(int))); base.Columns.Add(this.columnAuto_Programmed = new DataColumn("Auto_Programmed", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnServiceLevelGoalPercentage = new DataColumn("ServiceLevelGoalPercentage", typeof(int)) { DefaultValue = 80 }); base.Columns.Add(this.columnGenerateRealTimeStatsDuringBusHoursOnly = new DataColumn("GenerateRealTimeStatsDuringBusHoursOnly", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnPriority = new DataColumn("Priority", typeof(int)) { DefaultValue = 1 }); base.Columns.Add(this.columnInterflow = new DataColumn("Interflow", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnInterflowTimeSeconds = new DataColumn("InterflowTimeSeconds", typeof(int)) { DefaultValue = 0 }); base.Columns.Add(this.columnAllowOverflowToInterflowBeforeTimeOut = new DataColumn("AllowOverflowToInterflowBeforeTimeOut", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnRealTimeEventsEnabled = new DataColumn("RealTimeEventsEnabled", typeof(bool)) { DefaultValue = true }); base.Columns.Add(this.columnExistsOnPBX = new DataColumn("ExistsOnPBX", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnInterflowEnabled = new DataColumn("InterflowEnabled", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnisActive = new DataColumn("isActive", typeof(bool)) { DefaultValue = true }); base.Columns.Add(this.columnIsRealTime = new DataColumn("IsRealTime", typeof(bool)) { DefaultValue = true }); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnIsEnabledForMitai = new DataColumn("IsEnabledForMitai", typeof(bool)) { DefaultValue = true }); base.Columns.Add(this.columnIncludeWorkTimer = new DataColumn("IncludeWorkTimer", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnIsClassificationCodeMandatory = new DataColumn("IsClassificationCodeMandatory", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnWrapUpTimerValue = new DataColumn("WrapUpTimerValue", typeof(int)) { DefaultValue = 300 }); base.Columns.Add(this.columnIsWrapUpTimeEnabled = new DataColumn("IsWrapUpTimeEnabled", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnClassificationCodeCancelsWorkTimer = new DataColumn("ClassificationCodeCancelsWorkTimer", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnEnableQueueForWebCallbacks = new DataColumn("EnableQueueForWebCallbacks", typeof(string))); base.Columns.Add(this.columnEnableQueueControl = new DataColumn("EnableQueueControl", typeof(string))); base.Columns.Add(this.columnQueueType = new DataColumn("QueueType", typeof(int)) { DefaultValue = 0 }); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_QueueRow NewtblConfig_QueueRow() => (tblConfig_QueueRow)this.NewRow();
            public void RemovetblConfig_QueueRow(tblConfig_QueueRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_QueueRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_QueueRow(builder);
        }
        public partial class tblConfig_QueueRow { public string Dialable { get => (string)this[this.tabletblConfig_Queue.DialableColumn]; set => this[this.tabletblConfig_Queue.DialableColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_Queue.FKNodeColumn); }
        public partial class tblConfig_QueueRow { public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_Queue.FKNodeColumn]; set => this[this.tabletblConfig_Queue.FKNodeColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IsNameNull() => this.IsNull(this.tabletblConfig_Queue.NameColumn); }
        public partial class tblConfig_QueueRow { public string Name { get => (string)this[this.tabletblConfig_Queue.NameColumn]; set => this[this.tabletblConfig_Queue.NameColumn] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Queue.PkeyColumn]; set => this[this.tabletblConfig_Queue.PkeyColumn] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid FKQueueControlPlan { get => (System.Guid)this["FKQueueControlPlan"]; set => this["FKQueueControlPlan"] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid FKOutboundCallbackWorkflowAbandon { get => (System.Guid)this["FKOutboundCallbackWorkflowAbandon"]; set => this["FKOutboundCallbackWorkflowAbandon"] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid FKQueueDestinationAbandon { get => (System.Guid)this["FKQueueDestinationAbandon"]; set => this["FKQueueDestinationAbandon"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public int FKTimeZone { get => (int)this["FKTimeZone"]; set => this["FKTimeZone"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public System.Guid FKCallbackSettings { get => (System.Guid)this["FKCallbackSettings"]; set => this["FKCallbackSettings"] = value; } }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public bool AllowCallbackRequestOnAbandon { get => (bool)this["AllowCallbackRequestOnAbandon"]; set => this["AllowCallbackRequestOnAbandon"] = value; } }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public bool AllowCallbackRequestOnShortAbandon { get => (bool)this["AllowCallbackRequestOnShortAbandon"]; set => this["AllowCallbackRequestOnShortAbandon"] = value; } }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public bool IsFKQueueForCallbackAbandonNull() => this.IsNull("FKQueueForCallbackAbandon"); }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public System.Guid FKQueueForCallbackAbandon { get => (System.Guid)this["FKQueueForCallbackAbandon"]; set => this["FKQueueForCallbackAbandon"] = value; } }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow { public System.Guid FKOutboundCallbackWorkflowAbandon { get => (System.Guid)this["FKOutboundCallbackWorkflowAbandon"]; set => this["FKOutboundCallbackWorkflowAbandon"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow { public bool FileAllACDStreamRedundantEvents { get => (bool)this["FileAllACDStreamRedundantEvents"]; set => this["FileAllACDStreamRedundantEvents"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow { public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this["IgnoreACDRTSeqErrorsAsRecordErrors"]; set => this["IgnoreACDRTSeqErrorsAsRecordErrors"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool FileAllACDStreamRedundantEvents { get => (bool)this["FileAllACDStreamRedundantEvents"]; set => this["FileAllACDStreamRedundantEvents"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this["IgnoreACDRTSeqErrorsAsRecordErrors"]; set => this["IgnoreACDRTSeqErrorsAsRecordErrors"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow { public string ACDComportSettings { get => (string)this["ACDComportSettings"]; set => this["ACDComportSettings"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public bool RunInSimulationMode { get => (bool)this["RunInSimulationMode"]; set => this["RunInSimulationMode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public bool RunInSimulationMode { get => (bool)this["RunInSimulationMode"]; set => this["RunInSimulationMode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public bool IsTrafficComportSettingsNull() => this.IsNull("TrafficComportSettings"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public bool IsTrafficComportSettingsNull() => this.IsNull("TrafficComportSettings"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow { public bool IsTrafficComportSettingsNull() => this.IsNull("TrafficComportSettings"); }
        public partial class tblConfig_QueueRow { public string Reporting { get => (string)this[this.tabletblConfig_Queue.ReportingColumn]; set => this[this.tabletblConfig_Queue.ReportingColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IsRealTime { get => (bool)this["IsRealTime"]; set => this["IsRealTime"] = value; } }
        public partial class tblConfig_QueueRow { public bool isActive { get => (bool)this["isActive"]; set => this["isActive"] = value; } }
        public partial class tblConfig_QueueRow { public bool IsEnabledForMitai { get => (bool)this["IsEnabledForMitai"]; set => this["IsEnabledForMitai"] = value; } }
        public partial class tblConfig_QueueRow { public int QueueType { get => (int)this["QueueType"]; set => this["QueueType"] = value; } }
        public partial class tblConfig_QueueRow { private tblConfig_QueueDataTable tabletblConfig_Queue; }
        public partial class tblConfig_QueueRow { public bool InterflowEnabled { get => (bool)this["InterflowEnabled"]; set => this["InterflowEnabled"] = value; } }
        public partial class tblConfig_QueueRow { public int ServiceLevelGoalPercentage { get => (int)this["ServiceLevelGoalPercentage"]; set => this["ServiceLevelGoalPercentage"] = value; } }
        public partial class tblConfig_QueueRow { public bool Auto_Programmed { get => (bool)this["Auto_Programmed"]; set => this["Auto_Programmed"] = value; } }
        public partial class tblConfig_QueueRow { public bool ExistsOnPBX { get => (bool)this["ExistsOnPBX"]; set => this["ExistsOnPBX"] = value; } }
        public partial class tblConfig_QueueRow { public bool AllowOverflowToInterflowBeforeTimeOut { get => (bool)this["AllowOverflowToInterflowBeforeTimeOut"]; set => this["AllowOverflowToInterflowBeforeTimeOut"] = value; } }
        public partial class tblConfig_QueueRow { public int InterflowTimeSeconds { get => (int)this["InterflowTimeSeconds"]; set => this["InterflowTimeSeconds"] = value; } }
        public partial class tblConfig_QueueRow { public string InterflowDirectoryNumber { get => (string)this["InterflowDirectoryNumber"]; set => this["InterflowDirectoryNumber"] = value; } }
        public partial class tblConfig_QueueRow { public string UnavailableAnswerPointDirectoryNumber { get => (string)this["UnavailableAnswerPointDirectoryNumber"]; set => this["UnavailableAnswerPointDirectoryNumber"] = value; } }
        public partial class tblConfig_QueueRow { public bool RealTimeEventsEnabled { get => (bool)this["RealTimeEventsEnabled"]; set => this["RealTimeEventsEnabled"] = value; } }
        // QueueType holds 0 for a queue and 1 for a ring group (DeviceSyncEngine's "0 - Queue, 1 - RingGroup")
        public partial class tblConfig_QueueRow { public global::jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType GetQueueType() => (global::jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType)this.QueueType; }
        public partial class tblConfig_QueueRow { public bool ClassificationCodeCancelsWorkTimer { get => (bool)this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn]; set => this[this.tabletblConfig_Queue.ClassificationCodeCancelsWorkTimerColumn] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid FKBusinessHourProfileForRealTimeAndReporting { get => (System.Guid)this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn]; set => this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool GenerateRealTimeStatsDuringBusHoursOnly { get => (bool)this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn]; set => this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IncludeWorkTimer { get => (bool)this[this.tabletblConfig_Queue.IncludeWorkTimerColumn]; set => this[this.tabletblConfig_Queue.IncludeWorkTimerColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool Interflow { get => (bool)this[this.tabletblConfig_Queue.InterflowColumn]; set => this[this.tabletblConfig_Queue.InterflowColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IsClassificationCodeMandatory { get => (bool)this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn]; set => this[this.tabletblConfig_Queue.IsClassificationCodeMandatoryColumn] = value; } }
        public partial class tblConfig_QueueRow { public bool IsWrapUpTimeEnabled { get => (bool)this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn]; set => this[this.tabletblConfig_Queue.IsWrapUpTimeEnabledColumn] = value; } }
        public partial class tblConfig_QueueRow { public int Priority { get => (int)this[this.tabletblConfig_Queue.PriorityColumn]; set => this[this.tabletblConfig_Queue.PriorityColumn] = value; } }
        public partial class tblConfig_QueueRow { public int Service_Level { get => (int)this[this.tabletblConfig_Queue.Service_LevelColumn]; set => this[this.tabletblConfig_Queue.Service_LevelColumn] = value; } }
        public partial class tblConfig_QueueRow { public int Short_Abd { get => (int)this[this.tabletblConfig_Queue.Short_AbdColumn]; set => this[this.tabletblConfig_Queue.Short_AbdColumn] = value; } }
        public partial class tblConfig_QueueRow { public int Short_Talk { get => (int)this[this.tabletblConfig_Queue.Short_TalkColumn]; set => this[this.tabletblConfig_Queue.Short_TalkColumn] = value; } }
        public partial class tblConfig_QueueRow { public int WrapUpTimerValue { get => (int)this[this.tabletblConfig_Queue.WrapUpTimerValueColumn]; set => this[this.tabletblConfig_Queue.WrapUpTimerValueColumn] = value; } }
        public partial class tblConfig_QueueRow {
            internal tblConfig_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Queue = (tblConfig_QueueDataTable)this.Table; }
        }
        public class tblConfig_QueueRowChangeEvent : EventArgs {
            public tblConfig_QueueRowChangeEvent(tblConfig_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_RingGroupPropertiesRow : DataRow {
            internal tblConfig_RingGroupPropertiesRow(DataRowBuilder rb) : base(rb) { }
            public DataColumn OverflowPointColumn => Table.Columns["OverflowPoint"];
            public DataColumn FailoverMediaServerRefIdColumn => Table.Columns["FailoverMediaServerRefId"];
        }
        public partial class tblConfig_RingGroupPropertiesDataTable : DSYourSiteTable<tblConfig_RingGroupPropertiesRow> {
            public tblConfig_RingGroupPropertiesDataTable() : base("tblConfig_RingGroupProperties", "FailoverMediaServerRefId", typeof(System.Guid), "OverflowPoint", typeof(string), "RingAlgorithm", typeof(int), "FKQueue", typeof(System.Guid), "CallCoverageServiceNumber", typeof(int), "CallQueuedTimer", typeof(int), "CallRingingTimer", typeof(int), "CascadeRingTimer", typeof(int), "FKCOS", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_RingGroupPropertiesDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn CallCoverageServiceNumberColumn => Columns["CallCoverageServiceNumber"];
            public DataColumn CallQueuedTimerColumn => Columns["CallQueuedTimer"];
            public DataColumn CallRingingTimerColumn => Columns["CallRingingTimer"];
            public DataColumn CascadeRingTimerColumn => Columns["CascadeRingTimer"];
            public DataColumn FKCOSColumn => Columns["FKCOS"];
            public void AddtblConfig_RingGroupPropertiesRow(tblConfig_RingGroupPropertiesRow row) => Rows.Add(row);
            public DataColumn FailoverMediaServerRefIdColumn => Columns["FailoverMediaServerRefId"];
            public DataColumn OverflowPointColumn => Columns["OverflowPoint"];
            public DataColumn RingAlgorithmColumn => Columns["RingAlgorithm"];
            public tblConfig_RingGroupPropertiesRow FindByFKQueue(System.Guid FKQueue) => System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<tblConfig_RingGroupPropertiesRow>(Rows), r => Equals(r["FKQueue"], FKQueue));
        }
        public partial class tblConfig_RingGroupPropertiesRow { public System.Guid FailoverMediaServerRefId { get => (System.Guid)this["FailoverMediaServerRefId"]; set => this["FailoverMediaServerRefId"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public string OverflowPoint { get => (string)this["OverflowPoint"]; set => this["OverflowPoint"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public int RingAlgorithm { get => (int)this["RingAlgorithm"]; set => this["RingAlgorithm"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public System.Guid FKQueue { get => (System.Guid)this["FKQueue"]; set => this["FKQueue"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public int CallCoverageServiceNumber { get => (int)this["CallCoverageServiceNumber"]; set => this["CallCoverageServiceNumber"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public int CallQueuedTimer { get => (int)this["CallQueuedTimer"]; set => this["CallQueuedTimer"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public int CallRingingTimer { get => (int)this["CallRingingTimer"]; set => this["CallRingingTimer"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public int CascadeRingTimer { get => (int)this["CascadeRingTimer"]; set => this["CascadeRingTimer"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public System.Guid FKCOS { get => (System.Guid)this["FKCOS"]; set => this["FKCOS"] = value; } }
        public class tblConfig_RingGroupPropertiesRowChangeEvent : EventArgs {
            public tblConfig_RingGroupPropertiesRowChangeEvent(tblConfig_RingGroupPropertiesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_RingGroupPropertiesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueAgentGroupMembersDataTable : DSYourSiteTable<tblConfig_QueueAgentGroupMembersRow> {
            public tblConfig_QueueAgentGroupMembersDataTable() : base("tblConfig_QueueAgentGroupMembers", "SkillPriority", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "ExistsOnMediaServer", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKQueue", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "AnswerByPosition", typeof(int), "OverflowTimeSeconds", typeof(int), "PredictiveOverflowAverageCallSeconds", typeof(int), "FKExtension", typeof(System.Guid)) { }
            internal tblConfig_QueueAgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn SkillPriorityColumn => Columns["SkillPriority"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn ExistsOnMediaServerColumn => Columns["ExistsOnMediaServer"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn AnswerByPositionColumn => Columns["AnswerByPosition"];
            public DataColumn OverflowTimeSecondsColumn => Columns["OverflowTimeSeconds"];
            public DataColumn PredictiveOverflowAverageCallSecondsColumn => Columns["PredictiveOverflowAverageCallSeconds"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public tblConfig_QueueAgentGroupMembersRow NewtblConfig_QueueAgentGroupMembersRow() => (tblConfig_QueueAgentGroupMembersRow)NewRow();
            public void AddtblConfig_QueueAgentGroupMembersRow(tblConfig_QueueAgentGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueAgentGroupMembersRow(tblConfig_QueueAgentGroupMembersRow row) => Rows.Remove(row);
            public tblConfig_QueueAgentGroupMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueAgentGroupMembersRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_QueueAgentGroupMembersRow { public System.Guid FKExtension { get => (System.Guid)this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn]; set => this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn] = value; } }
        public partial class tblConfig_QueueAgentGroupMembersRow { public bool IsFKExtensionNull() => this.IsNull("FKExtension"); }
        public partial class tblConfig_QueueAgentGroupMembersRow { public bool IsFKAgentGroupNull() => this.IsNull("FKAgentGroup"); }
        public partial class tblConfig_QueueAgentGroupMembersRow { public tblConfig_ExtensionRow tblConfig_ExtensionRow { get => ((DSYourSite)this.Table.DataSet).tblConfig_Extension.FindByPkey((Guid)this["FKExtension"]); set => this["FKExtension"] = value.Pkey; } }
        public class tblConfig_QueueAgentGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_QueueAgentGroupMembersRowChangeEvent(tblConfig_QueueAgentGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueAgentGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueControlPlanDataTable : DSYourSiteTable<tblConfig_QueueControlPlanRow> {
            public tblConfig_QueueControlPlanDataTable() : base("tblConfig_QueueControlPlan", "Pkey", typeof(System.Guid), "FKQueueToMonitor", typeof(System.Guid), "FKQueueToAffect", typeof(System.Guid), "DNToAffect", typeof(string), "XXSecToDelayOpen", typeof(int), "XXSecToDelayClose", typeof(string), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueControlPlanDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKQueueToMonitorColumn => Columns["FKQueueToMonitor"];
            public DataColumn FKQueueToAffectColumn => Columns["FKQueueToAffect"];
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
            public tblConfig_QueueControlPlanRow NewtblConfig_QueueControlPlanRow() => (tblConfig_QueueControlPlanRow)NewRow();
            public void AddtblConfig_QueueControlPlanRow(tblConfig_QueueControlPlanRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueControlPlanRow(tblConfig_QueueControlPlanRow row) => Rows.Remove(row);
            public tblConfig_QueueControlPlanRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueControlPlanRow)Rows.Find(Pkey);
        }
        public class tblConfig_QueueControlPlanRowChangeEvent : EventArgs {
            public tblConfig_QueueControlPlanRowChangeEvent(tblConfig_QueueControlPlanRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueControlPlanRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueControlPlan_DecisionTreeDataTable : DSYourSiteTable<tblConfig_QueueControlPlan_DecisionTreeRow> {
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
        public class tblConfig_QueueControlPlan_DecisionTreeRowChangeEvent : EventArgs {
            public tblConfig_QueueControlPlan_DecisionTreeRowChangeEvent(tblConfig_QueueControlPlan_DecisionTreeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueControlPlan_DecisionTreeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueGroupDataTable : DSYourSiteTable<tblConfig_QueueGroupRow> {
            public tblConfig_QueueGroupDataTable() : base("tblConfig_QueueGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsVirtual", typeof(bool)) { Columns["IsVirtual"].DefaultValue = false; }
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
            public tblConfig_QueueGroupRow NewtblConfig_QueueGroupRow() => (tblConfig_QueueGroupRow)NewRow();
            public void AddtblConfig_QueueGroupRow(tblConfig_QueueGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueGroupRow(tblConfig_QueueGroupRow row) => Rows.Remove(row);
            public tblConfig_QueueGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_QueueGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_QueueGroupRowChangeEvent : EventArgs {
            public tblConfig_QueueGroupRowChangeEvent(tblConfig_QueueGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueGroupMembersDataTable : DSYourSiteTable<tblConfig_QueueGroupMembersRow> {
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
        public class tblConfig_QueueGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_QueueGroupMembersRowChangeEvent(tblConfig_QueueGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueSpectrumsDataTable : DSYourSiteTable<tblConfig_QueueSpectrumsRow> {
            public tblConfig_QueueSpectrumsDataTable() : base("tblConfig_QueueSpectrums", "FKSpectrumType", typeof(int), "FKQueue", typeof(System.Guid), "ThreshHold1", typeof(int), "ThreshHold2", typeof(int), "ThreshHold3", typeof(int), "ThreshHold4", typeof(int), "ThreshHold5", typeof(int), "ThreshHold6", typeof(int), "ThreshHold7", typeof(int), "ThreshHold8", typeof(int), "ThreshHold9", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueSpectrumsDataTable(DataTable table) : base(table) { }
            public DataColumn FKSpectrumTypeColumn => Columns["FKSpectrumType"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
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
        public class tblConfig_QueueSpectrumsRowChangeEvent : EventArgs {
            public tblConfig_QueueSpectrumsRowChangeEvent(tblConfig_QueueSpectrumsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueSpectrumsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_ScheduleDataTable : DSYourSiteTable<tblConfig_ScheduleRow> {
            public tblConfig_ScheduleDataTable() : base("tblConfig_Schedule", "ModifiedByClientId", typeof(System.Guid), "Pkey", typeof(System.Guid), "Description", typeof(string), "LastModified", typeof(System.DateTime), "FKMonStartTime", typeof(int), "FKMonEndTime", typeof(int), "FKTuesStartTime", typeof(int), "FKTuesEndTime", typeof(int), "FKWedStartTime", typeof(int), "FKWedEndTime", typeof(int), "FKThursStartTime", typeof(int), "FKThursEndTime", typeof(int), "FKFriStartTime", typeof(int), "FKFriEndTime", typeof(int), "FKSatStartTime", typeof(int), "FKSatEndTime", typeof(int), "FKSunStartTime", typeof(int), "FKSunEndTime", typeof(int), "IsMonEnabled", typeof(bool), "IsTueEnabled", typeof(bool), "IsWedEnabled", typeof(bool), "IsThuEnabled", typeof(bool), "IsFriEnabled", typeof(bool), "IsSatEnabled", typeof(bool), "IsSunEnabled", typeof(bool), "FKExclusionDaysList", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid)) { }
            internal tblConfig_ScheduleDataTable(DataTable table) : base(table) { }
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn LastModifiedColumn => Columns["LastModified"];
            public DataColumn FKMonStartTimeColumn => Columns["FKMonStartTime"];
            public DataColumn FKMonEndTimeColumn => Columns["FKMonEndTime"];
            public DataColumn FKTuesStartTimeColumn => Columns["FKTuesStartTime"];
            public DataColumn FKTuesEndTimeColumn => Columns["FKTuesEndTime"];
            public DataColumn FKWedStartTimeColumn => Columns["FKWedStartTime"];
            public DataColumn FKWedEndTimeColumn => Columns["FKWedEndTime"];
            public DataColumn FKThursStartTimeColumn => Columns["FKThursStartTime"];
            public DataColumn FKThursEndTimeColumn => Columns["FKThursEndTime"];
            public DataColumn FKFriStartTimeColumn => Columns["FKFriStartTime"];
            public DataColumn FKFriEndTimeColumn => Columns["FKFriEndTime"];
            public DataColumn FKSatStartTimeColumn => Columns["FKSatStartTime"];
            public DataColumn FKSatEndTimeColumn => Columns["FKSatEndTime"];
            public DataColumn FKSunStartTimeColumn => Columns["FKSunStartTime"];
            public DataColumn FKSunEndTimeColumn => Columns["FKSunEndTime"];
            public DataColumn IsMonEnabledColumn => Columns["IsMonEnabled"];
            public DataColumn IsTueEnabledColumn => Columns["IsTueEnabled"];
            public DataColumn IsWedEnabledColumn => Columns["IsWedEnabled"];
            public DataColumn IsThuEnabledColumn => Columns["IsThuEnabled"];
            public DataColumn IsFriEnabledColumn => Columns["IsFriEnabled"];
            public DataColumn IsSatEnabledColumn => Columns["IsSatEnabled"];
            public DataColumn IsSunEnabledColumn => Columns["IsSunEnabled"];
            public DataColumn FKExclusionDaysListColumn => Columns["FKExclusionDaysList"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public tblConfig_ScheduleRow NewtblConfig_ScheduleRow() => (tblConfig_ScheduleRow)NewRow();
            public void AddtblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Add(row);
            public void RemovetblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Remove(row);
            public tblConfig_ScheduleRow FindByPkey(System.Guid Pkey) => (tblConfig_ScheduleRow)Rows.Find(Pkey);
        }
        public class tblConfig_ScheduleRowChangeEvent : EventArgs {
            public tblConfig_ScheduleRowChangeEvent(tblConfig_ScheduleRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ScheduleRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_Schedule_ExclusionDaysDataTable : DSYourSiteTable<tblConfig_Schedule_ExclusionDaysRow> {
            public tblConfig_Schedule_ExclusionDaysDataTable() : base("tblConfig_Schedule_ExclusionDays", "Uid", typeof(System.Guid), "FKExclusionDaysList", typeof(System.Guid), "ExcludeDay", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Schedule_ExclusionDaysDataTable(DataTable table) : base(table) { }
            public DataColumn UidColumn => Columns["Uid"];
            public DataColumn FKExclusionDaysListColumn => Columns["FKExclusionDaysList"];
            public DataColumn ExcludeDayColumn => Columns["ExcludeDay"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Schedule_ExclusionDaysRow NewtblConfig_Schedule_ExclusionDaysRow() => (tblConfig_Schedule_ExclusionDaysRow)NewRow();
            public void AddtblConfig_Schedule_ExclusionDaysRow(tblConfig_Schedule_ExclusionDaysRow row) => Rows.Add(row);
            public void RemovetblConfig_Schedule_ExclusionDaysRow(tblConfig_Schedule_ExclusionDaysRow row) => Rows.Remove(row);
        }
        public class tblConfig_Schedule_ExclusionDaysRowChangeEvent : EventArgs {
            public tblConfig_Schedule_ExclusionDaysRowChangeEvent(tblConfig_Schedule_ExclusionDaysRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Schedule_ExclusionDaysRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_Schedule_ExclusionDaysListDataTable : DSYourSiteTable<tblConfig_Schedule_ExclusionDaysListRow> {
            public tblConfig_Schedule_ExclusionDaysListDataTable() : base("tblConfig_Schedule_ExclusionDaysList", "PKey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Schedule_ExclusionDaysListDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Schedule_ExclusionDaysListRow NewtblConfig_Schedule_ExclusionDaysListRow() => (tblConfig_Schedule_ExclusionDaysListRow)NewRow();
            public void AddtblConfig_Schedule_ExclusionDaysListRow(tblConfig_Schedule_ExclusionDaysListRow row) => Rows.Add(row);
            public void RemovetblConfig_Schedule_ExclusionDaysListRow(tblConfig_Schedule_ExclusionDaysListRow row) => Rows.Remove(row);
        }
        public class tblConfig_Schedule_ExclusionDaysListRowChangeEvent : EventArgs {
            public tblConfig_Schedule_ExclusionDaysListRowChangeEvent(tblConfig_Schedule_ExclusionDaysListRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Schedule_ExclusionDaysListRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_TeamDataTable : DSYourSiteTable<tblConfig_TeamRow> {
            public tblConfig_TeamDataTable() : base("tblConfig_Team", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_TeamDataTable(DataTable table) : base(table) { }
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
            public tblConfig_TeamRow NewtblConfig_TeamRow() => (tblConfig_TeamRow)NewRow();
            public void AddtblConfig_TeamRow(tblConfig_TeamRow row) => Rows.Add(row);
            public void RemovetblConfig_TeamRow(tblConfig_TeamRow row) => Rows.Remove(row);
            public tblConfig_TeamRow FindByPkey(System.Guid Pkey) => (tblConfig_TeamRow)Rows.Find(Pkey);
        }
        public class tblConfig_TeamRowChangeEvent : EventArgs {
            public tblConfig_TeamRowChangeEvent(tblConfig_TeamRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_TeamRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_TeamAgentGroupMembersDataTable : DSYourSiteTable<tblConfig_TeamAgentGroupMembersRow> {
            public tblConfig_TeamAgentGroupMembersDataTable() : base("tblConfig_TeamAgentGroupMembers", "FKTeam", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_TeamAgentGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKTeamColumn => Columns["FKTeam"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_TeamAgentGroupMembersRow NewtblConfig_TeamAgentGroupMembersRow() => (tblConfig_TeamAgentGroupMembersRow)NewRow();
            public void AddtblConfig_TeamAgentGroupMembersRow(tblConfig_TeamAgentGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_TeamAgentGroupMembersRow(tblConfig_TeamAgentGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_TeamAgentGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_TeamAgentGroupMembersRowChangeEvent(tblConfig_TeamAgentGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_TeamAgentGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_TrunkDataTable : DSYourSiteTable<tblConfig_TrunkRow> {
            public tblConfig_TrunkDataTable() : base("tblConfig_Trunk", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Last_Modified", typeof(System.DateTime), "Auto_Programmed", typeof(bool), "FKNode", typeof(System.Guid), "isActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsEnabledForMitai", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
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
            public tblConfig_TrunkRow NewtblConfig_TrunkRow() => (tblConfig_TrunkRow)NewRow();
            public void AddtblConfig_TrunkRow(tblConfig_TrunkRow row) => Rows.Add(row);
            public void RemovetblConfig_TrunkRow(tblConfig_TrunkRow row) => Rows.Remove(row);
            public tblConfig_TrunkRow FindByPkey(System.Guid Pkey) => (tblConfig_TrunkRow)Rows.Find(Pkey);
        }
        public class tblConfig_TrunkRowChangeEvent : EventArgs {
            public tblConfig_TrunkRowChangeEvent(tblConfig_TrunkRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_TrunkRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_TrunkGroupDataTable : DSYourSiteTable<tblConfig_TrunkGroupRow> {
            public tblConfig_TrunkGroupDataTable() : base("tblConfig_TrunkGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CallCosting_DoNotCostCalls", typeof(bool), "CallCosting_IsIntraSwitch", typeof(bool), "CallCosting_OutboundCarrierPlan", typeof(System.Guid), "FKNode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_TrunkGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CallCosting_DoNotCostCallsColumn => Columns["CallCosting_DoNotCostCalls"];
            public DataColumn CallCosting_IsIntraSwitchColumn => Columns["CallCosting_IsIntraSwitch"];
            public DataColumn CallCosting_OutboundCarrierPlanColumn => Columns["CallCosting_OutboundCarrierPlan"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_TrunkGroupRow NewtblConfig_TrunkGroupRow() => (tblConfig_TrunkGroupRow)NewRow();
            public void AddtblConfig_TrunkGroupRow(tblConfig_TrunkGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_TrunkGroupRow(tblConfig_TrunkGroupRow row) => Rows.Remove(row);
            public tblConfig_TrunkGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_TrunkGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_TrunkGroupRowChangeEvent : EventArgs {
            public tblConfig_TrunkGroupRowChangeEvent(tblConfig_TrunkGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_TrunkGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_TrunkGroupMembersDataTable : DSYourSiteTable<tblConfig_TrunkGroupMembersRow> {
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
        public class tblConfig_TrunkGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_TrunkGroupMembersRowChangeEvent(tblConfig_TrunkGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_TrunkGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_CA_SubscriberDataTable : DSYourSiteTable<tblConfig_CA_SubscriberRow> {
            public tblConfig_CA_SubscriberDataTable() : base("tblConfig_CA_Subscriber", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "FKSubscriberPlan", typeof(System.Guid), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn FKSubscriberPlanColumn => Columns["FKSubscriberPlan"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberRow NewtblConfig_CA_SubscriberRow() => (tblConfig_CA_SubscriberRow)NewRow();
            public void AddtblConfig_CA_SubscriberRow(tblConfig_CA_SubscriberRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberRow(tblConfig_CA_SubscriberRow row) => Rows.Remove(row);
            public tblConfig_CA_SubscriberRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_SubscriberRow)Rows.Find(Pkey);
        }
        public class tblConfig_CA_SubscriberRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberRowChangeEvent(tblConfig_CA_SubscriberRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberRowChangeEventHandler(object sender, tblConfig_CA_SubscriberRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberAccountCodeMembersDataTable : DSYourSiteTable<tblConfig_CA_SubscriberAccountCodeMembersRow> {
            public tblConfig_CA_SubscriberAccountCodeMembersDataTable() : base("tblConfig_CA_SubscriberAccountCodeMembers", "FKSubscriber", typeof(System.Guid), "FKAccountCode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberAccountCodeMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKSubscriberColumn => Columns["FKSubscriber"];
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberAccountCodeMembersRow NewtblConfig_CA_SubscriberAccountCodeMembersRow() => (tblConfig_CA_SubscriberAccountCodeMembersRow)NewRow();
            public void AddtblConfig_CA_SubscriberAccountCodeMembersRow(tblConfig_CA_SubscriberAccountCodeMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberAccountCodeMembersRow(tblConfig_CA_SubscriberAccountCodeMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_CA_SubscriberAccountCodeMembersRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberAccountCodeMembersRowChangeEvent(tblConfig_CA_SubscriberAccountCodeMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberAccountCodeMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberAccountCodeMembersRowChangeEventHandler(object sender, tblConfig_CA_SubscriberAccountCodeMembersRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberExtensionMembersDataTable : DSYourSiteTable<tblConfig_CA_SubscriberExtensionMembersRow> {
            public tblConfig_CA_SubscriberExtensionMembersDataTable() : base("tblConfig_CA_SubscriberExtensionMembers", "FKSubscriber", typeof(System.Guid), "FKExtension", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberExtensionMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKSubscriberColumn => Columns["FKSubscriber"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberExtensionMembersRow NewtblConfig_CA_SubscriberExtensionMembersRow() => (tblConfig_CA_SubscriberExtensionMembersRow)NewRow();
            public void AddtblConfig_CA_SubscriberExtensionMembersRow(tblConfig_CA_SubscriberExtensionMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberExtensionMembersRow(tblConfig_CA_SubscriberExtensionMembersRow row) => Rows.Remove(row);
            public tblConfig_CA_SubscriberExtensionMembersRow FindByFKSubscriberFKExtension(System.Guid FKSubscriber, System.Guid FKExtension) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && Equals(r["FKSubscriber"], FKSubscriber) && Equals(r["FKExtension"], FKExtension));
        }
        public class tblConfig_CA_SubscriberExtensionMembersRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberExtensionMembersRowChangeEvent(tblConfig_CA_SubscriberExtensionMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberExtensionMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberExtensionMembersRowChangeEventHandler(object sender, tblConfig_CA_SubscriberExtensionMembersRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberGroupDataTable : DSYourSiteTable<tblConfig_CA_SubscriberGroupRow> {
            public tblConfig_CA_SubscriberGroupDataTable() : base("tblConfig_CA_SubscriberGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberGroupRow NewtblConfig_CA_SubscriberGroupRow() => (tblConfig_CA_SubscriberGroupRow)NewRow();
            public void AddtblConfig_CA_SubscriberGroupRow(tblConfig_CA_SubscriberGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberGroupRow(tblConfig_CA_SubscriberGroupRow row) => Rows.Remove(row);
            public tblConfig_CA_SubscriberGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_SubscriberGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_CA_SubscriberGroupRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberGroupRowChangeEvent(tblConfig_CA_SubscriberGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberGroupRowChangeEventHandler(object sender, tblConfig_CA_SubscriberGroupRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberPlanDataTable : DSYourSiteTable<tblConfig_CA_SubscriberPlanRow> {
            public tblConfig_CA_SubscriberPlanDataTable() : base("tblConfig_CA_SubscriberPlan", "Pkey", typeof(System.Guid), "Name", typeof(string), "MinDurationToCost", typeof(int), "SimplePercentMarkup", typeof(int), "FixedCostMarkup", typeof(decimal), "CostCeiling", typeof(decimal), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "FKInboundPatternRoot", typeof(System.Guid), "FKInternalPatternRoot", typeof(System.Guid), "FKOutboundPatternRoot", typeof(System.Guid), "FixedCost", typeof(decimal), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberPlanDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn MinDurationToCostColumn => Columns["MinDurationToCost"];
            public DataColumn SimplePercentMarkupColumn => Columns["SimplePercentMarkup"];
            public DataColumn FixedCostMarkupColumn => Columns["FixedCostMarkup"];
            public DataColumn CostCeilingColumn => Columns["CostCeiling"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn FKInboundPatternRootColumn => Columns["FKInboundPatternRoot"];
            public DataColumn FKInternalPatternRootColumn => Columns["FKInternalPatternRoot"];
            public DataColumn FKOutboundPatternRootColumn => Columns["FKOutboundPatternRoot"];
            public DataColumn FixedCostColumn => Columns["FixedCost"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberPlanRow NewtblConfig_CA_SubscriberPlanRow() => (tblConfig_CA_SubscriberPlanRow)NewRow();
            public void AddtblConfig_CA_SubscriberPlanRow(tblConfig_CA_SubscriberPlanRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberPlanRow(tblConfig_CA_SubscriberPlanRow row) => Rows.Remove(row);
            public tblConfig_CA_SubscriberPlanRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_SubscriberPlanRow)Rows.Find(Pkey);
        }
        public class tblConfig_CA_SubscriberPlanRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberPlanRowChangeEvent(tblConfig_CA_SubscriberPlanRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberPlanRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberPlanRowChangeEventHandler(object sender, tblConfig_CA_SubscriberPlanRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable : DSYourSiteTable<tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow> {
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable() : base("tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members", "FKOption", typeof(System.Guid), "FKSubscriberPlan", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKOptionColumn => Columns["FKOption"];
            public DataColumn FKSubscriberPlanColumn => Columns["FKSubscriberPlan"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow NewtblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow() => (tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow)NewRow();
            public void AddtblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow(tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow(tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRowChangeEvent(tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRowChangeEventHandler(object sender, tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberPlanDNISRatesDataTable : DSYourSiteTable<tblConfig_CA_SubscriberPlanDNISRatesRow> {
            public tblConfig_CA_SubscriberPlanDNISRatesDataTable() : base("tblConfig_CA_SubscriberPlanDNISRates", "FKSubscriberPlan", typeof(System.Guid), "FKDNIS", typeof(System.Guid), "FKRate", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "FKCallType", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberPlanDNISRatesDataTable(DataTable table) : base(table) { }
            public DataColumn FKSubscriberPlanColumn => Columns["FKSubscriberPlan"];
            public DataColumn FKDNISColumn => Columns["FKDNIS"];
            public DataColumn FKRateColumn => Columns["FKRate"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn FKCallTypeColumn => Columns["FKCallType"];
            public tblConfig_CA_SubscriberPlanDNISRatesRow NewtblConfig_CA_SubscriberPlanDNISRatesRow() => (tblConfig_CA_SubscriberPlanDNISRatesRow)NewRow();
            public void AddtblConfig_CA_SubscriberPlanDNISRatesRow(tblConfig_CA_SubscriberPlanDNISRatesRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_SubscriberPlanDNISRatesRow(tblConfig_CA_SubscriberPlanDNISRatesRow row) => Rows.Remove(row);
        }
        public class tblConfig_CA_SubscriberPlanDNISRatesRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberPlanDNISRatesRowChangeEvent(tblConfig_CA_SubscriberPlanDNISRatesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberPlanDNISRatesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberPlanDNISRatesRowChangeEventHandler(object sender, tblConfig_CA_SubscriberPlanDNISRatesRowChangeEvent e);
        public partial class tblConfig_CA_BillingPeriodOptionRow : DataRow {
            internal tblConfig_CA_BillingPeriodOptionRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_CA_BillingPeriodOptionDataTable : DSYourSiteTable<tblConfig_CA_BillingPeriodOptionRow> {
            public tblConfig_CA_BillingPeriodOptionDataTable() : base("tblConfig_CA_BillingPeriodOption") { }
            internal tblConfig_CA_BillingPeriodOptionDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_CA_BillingPeriodOptionRowChangeEvent : EventArgs {
            public tblConfig_CA_BillingPeriodOptionRowChangeEvent(tblConfig_CA_BillingPeriodOptionRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_BillingPeriodOptionRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_BillingPeriodOptionRowChangeEventHandler(object sender, tblConfig_CA_BillingPeriodOptionRowChangeEvent e);
        public partial class tblConfig_CA_CallTypeRow : DataRow {
            internal tblConfig_CA_CallTypeRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_CA_CallTypeDataTable : DSYourSiteTable<tblConfig_CA_CallTypeRow> {
            public tblConfig_CA_CallTypeDataTable() : base("tblConfig_CA_CallType", "Name", typeof(string), "Pkey", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_CA_CallTypeDataTable(DataTable table) : base(table) { }
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblConfig_CA_CallTypeRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_CallTypeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_CallTypeRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public partial class tblConfig_CA_CallTypeRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public class tblConfig_CA_CallTypeRowChangeEvent : EventArgs {
            public tblConfig_CA_CallTypeRowChangeEvent(tblConfig_CA_CallTypeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_CallTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_CallTypeRowChangeEventHandler(object sender, tblConfig_CA_CallTypeRowChangeEvent e);
        public partial class tblConfig_CA_CarrierPlanRow : DataRow {
            internal tblConfig_CA_CarrierPlanRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_CA_CarrierPlanDataTable : DSYourSiteTable<tblConfig_CA_CarrierPlanRow> {
            public tblConfig_CA_CarrierPlanDataTable() : base("tblConfig_CA_CarrierPlan", "Name", typeof(string), "Pkey", typeof(System.Guid), "MinDurationToCost", typeof(int), "FKOutboundPatternRoot", typeof(System.Guid), "FKInboundPatternRoot", typeof(System.Guid), "FKInternalPatternRoot", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_CA_CarrierPlanDataTable(DataTable table) : base(table) { }
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblConfig_CA_CarrierPlanRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_CarrierPlanRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_CA_CarrierPlanRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public int MinDurationToCost { get => (int)this["MinDurationToCost"]; set => this["MinDurationToCost"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.Guid FKOutboundPatternRoot { get => (System.Guid)this["FKOutboundPatternRoot"]; set => this["FKOutboundPatternRoot"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.Guid FKInboundPatternRoot { get => (System.Guid)this["FKInboundPatternRoot"]; set => this["FKInboundPatternRoot"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.Guid FKInternalPatternRoot { get => (System.Guid)this["FKInternalPatternRoot"]; set => this["FKInternalPatternRoot"] = value; } }
        public class tblConfig_CA_CarrierPlanRowChangeEvent : EventArgs {
            public tblConfig_CA_CarrierPlanRowChangeEvent(tblConfig_CA_CarrierPlanRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_CarrierPlanRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_CarrierPlanRowChangeEventHandler(object sender, tblConfig_CA_CarrierPlanRowChangeEvent e);
        public partial class tblConfig_CA_CarrierPlanDNISRatesRow : DataRow {
            internal tblConfig_CA_CarrierPlanDNISRatesRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_CA_CarrierPlanDNISRatesDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnPattern;
            public DataColumn PatternColumn => this.columnPattern;
            private DataColumn columnFKRate;
            public DataColumn FKRateColumn => this.columnFKRate;
            private DataColumn columnFKCallType;
            public DataColumn FKCallTypeColumn => this.columnFKCallType;
            private DataColumn columnFKParent;
            public DataColumn FKParentColumn => this.columnFKParent;
            private DataColumn columnIsTollFraud;
            public DataColumn IsTollFraudColumn => this.columnIsTollFraud;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnFKDNIS;
            public DataColumn FKDNISColumn => this.columnFKDNIS;
            public tblConfig_CA_CarrierPlanDNISRatesDataTable() { this.TableName = "tblConfig_CA_CarrierPlanDNISRates"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_CA_CarrierPlanDNISRatesDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnPattern = base.Columns["Pattern"]; this.columnFKRate = base.Columns["FKRate"]; this.columnFKCallType = base.Columns["FKCallType"]; this.columnFKParent = base.Columns["FKParent"]; this.columnIsTollFraud = base.Columns["IsTollFraud"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; this.columnFKDNIS = base.Columns["FKDNIS"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(string))); base.Columns.Add(this.columnPattern = new DataColumn("Pattern", typeof(string))); base.Columns.Add(this.columnFKRate = new DataColumn("FKRate", typeof(string))); base.Columns.Add(this.columnFKCallType = new DataColumn("FKCallType", typeof(string))); base.Columns.Add(this.columnFKParent = new DataColumn("FKParent", typeof(string))); base.Columns.Add(this.columnIsTollFraud = new DataColumn("IsTollFraud", typeof(string))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(string))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(string))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(string))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(string))); this.PrimaryKey = new[] { this.columnPkey }; base.Columns.Add(this.columnFKDNIS = new DataColumn("FKDNIS", typeof(System.Guid))); }
            public int Count => this.Rows.Count;
            public tblConfig_CA_CarrierPlanDNISRatesRow this[int index] => (tblConfig_CA_CarrierPlanDNISRatesRow)this.Rows[index];
            public tblConfig_CA_CarrierPlanDNISRatesRow NewtblConfig_CA_CarrierPlanDNISRatesRow() => (tblConfig_CA_CarrierPlanDNISRatesRow)this.NewRow();
            public void AddtblConfig_CA_CarrierPlanDNISRatesRow(tblConfig_CA_CarrierPlanDNISRatesRow row) { this.Rows.Add(row); }
            public tblConfig_CA_CarrierPlanDNISRatesRow FindByPkey(string Pkey) => (tblConfig_CA_CarrierPlanDNISRatesRow)this.Rows.Find(Pkey);
            protected override DataTable CreateInstance() => new tblConfig_CA_CarrierPlanDNISRatesDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
            private tblConfig_CA_DigitPatternsRowChangeEventHandler tblConfig_CA_DigitPatternsRowChangedEvent;
            private tblConfig_CA_DigitPatternsRowChangeEventHandler tblConfig_CA_DigitPatternsRowChangingEvent;
            private tblConfig_CA_DigitPatternsRowChangeEventHandler tblConfig_CA_DigitPatternsRowDeletedEvent;
            private tblConfig_CA_DigitPatternsRowChangeEventHandler tblConfig_CA_DigitPatternsRowDeletingEvent;
            private tblConfig_CA_CarrierPlanDNISRatesRowChangeEventHandler asx;
            private tblConfig_CA_CarrierPlanDNISRatesRowChangeEventHandler asy;
            private tblConfig_CA_CarrierPlanDNISRatesRowChangeEventHandler asz;
            private tblConfig_CA_CarrierPlanDNISRatesRowChangeEventHandler ata;
        }
        public partial class tblConfig_CA_CarrierPlanDNISRatesRow { public System.Guid FKCallType { get => (System.Guid)this["FKCallType"]; set => this["FKCallType"] = value; } }
        public partial class tblConfig_CA_CarrierPlanDNISRatesRow { public System.Guid FKDNIS { get => (System.Guid)this["FKDNIS"]; set => this["FKDNIS"] = value; } }
        public partial class tblConfig_CA_CarrierPlanDNISRatesRow { public System.Guid FKRate { get => (System.Guid)this["FKRate"]; set => this["FKRate"] = value; } }
        public class tblConfig_CA_CarrierPlanDNISRatesRowChangeEvent : EventArgs {
            public tblConfig_CA_CarrierPlanDNISRatesRowChangeEvent(tblConfig_CA_CarrierPlanDNISRatesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_CarrierPlanDNISRatesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_CarrierPlanDNISRatesRowChangeEventHandler(object sender, tblConfig_CA_CarrierPlanDNISRatesRowChangeEvent e);
        public partial class tblConfig_CA_DigitPatternsRow : DataRow {
            internal tblConfig_CA_DigitPatternsRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Pattern { get => (string)this["Pattern"]; set => this["Pattern"] = value; }
            public bool IsTollFraud { get => (bool)this["IsTollFraud"]; set => this["IsTollFraud"] = value; }
            public System.Guid FKParent { get => (System.Guid)this["FKParent"]; set => this["FKParent"] = value; }
            public System.Guid FKCallType { get => (System.Guid)this["FKCallType"]; set => this["FKCallType"] = value; }
            public System.Guid FKRate { get => (System.Guid)this["FKRate"]; set => this["FKRate"] = value; }
            public bool IsFKParentNull() => IsNull("FKParent");
            public bool IsFKCallTypeNull() => IsNull("FKCallType");
            public bool IsFKRateNull() => IsNull("FKRate");
        }
        public class tblConfig_CA_DigitPatternsRowChangeEvent : EventArgs {
            public tblConfig_CA_DigitPatternsRowChangeEvent(tblConfig_CA_DigitPatternsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_DigitPatternsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_DigitPatternsRowChangeEventHandler(object sender, tblConfig_CA_DigitPatternsRowChangeEvent e);
        public partial class tblConfig_DNDReasonCodeRow : DataRow {
            internal tblConfig_DNDReasonCodeRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
        }
        public partial class tblConfig_DNDReasonCodeDataTable : DSYourSiteTable<tblConfig_DNDReasonCodeRow> {
            public tblConfig_DNDReasonCodeDataTable() : base("tblConfig_DNDReasonCode", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "FKSite", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_DNDReasonCodeDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn NameColumn => Columns["Name"];
            public tblConfig_DNDReasonCodeRow NewtblConfig_DNDReasonCodeRow() => (tblConfig_DNDReasonCodeRow)NewRow();
            public void AddtblConfig_DNDReasonCodeRow(tblConfig_DNDReasonCodeRow row) => Rows.Add(row);
            public tblConfig_DNDReasonCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_DNDReasonCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_DNDReasonCodeRow { public bool IsFKSiteNull() => this.IsNull("FKSite"); }
        public partial class tblConfig_DNDReasonCodeRow { public System.Guid FKSite { get => (System.Guid)this["FKSite"]; set => this["FKSite"] = value; } }
        public partial class tblConfig_DNDReasonCodeRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public class tblConfig_DNDReasonCodeRowChangeEvent : EventArgs {
            public tblConfig_DNDReasonCodeRowChangeEvent(tblConfig_DNDReasonCodeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_DNDReasonCodeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_DNDReasonCodeRowChangeEventHandler(object sender, tblConfig_DNDReasonCodeRowChangeEvent e);
        public partial class tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable : DSYourSiteTable<tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow> {
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable() : base("tblConfig_CA_DigitPatterns_SubscriberRate_Members", "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "CreatedBy", typeof(string)) { }
            internal tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable(DataTable table) : base(table) { }
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow NewtblConfig_CA_DigitPatterns_SubscriberRate_MembersRow() => (tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow)NewRow();
            public void AddtblConfig_CA_DigitPatterns_SubscriberRate_MembersRow(tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_DigitPatterns_SubscriberRate_MembersRow(tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow { private tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable tabletblConfig_CA_DigitPatterns_SubscriberRate_Members; }
        public partial class tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow {
            internal tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = (tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable)this.Table; }
        }
        public class tblConfig_CA_DigitPatterns_SubscriberRate_MembersRowChangeEvent : EventArgs {
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersRowChangeEvent(tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_DigitPatterns_SubscriberRate_MembersRowChangeEventHandler(object sender, tblConfig_CA_DigitPatterns_SubscriberRate_MembersRowChangeEvent e);
        public partial class tblConfig_CA_PhoneNumberGroupDataTable : DSYourSiteTable<tblConfig_CA_PhoneNumberGroupRow> {
            public tblConfig_CA_PhoneNumberGroupDataTable() : base("tblConfig_CA_PhoneNumberGroup", "Pkey", typeof(System.Guid), "Reporting", typeof(string), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_PhoneNumberGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_PhoneNumberGroupRow NewtblConfig_CA_PhoneNumberGroupRow() => (tblConfig_CA_PhoneNumberGroupRow)NewRow();
            public void AddtblConfig_CA_PhoneNumberGroupRow(tblConfig_CA_PhoneNumberGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_PhoneNumberGroupRow(tblConfig_CA_PhoneNumberGroupRow row) => Rows.Remove(row);
            public tblConfig_CA_PhoneNumberGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_PhoneNumberGroupRow)Rows.Find(Pkey);
        }
        public class tblConfig_CA_PhoneNumberGroupRowChangeEvent : EventArgs {
            public tblConfig_CA_PhoneNumberGroupRowChangeEvent(tblConfig_CA_PhoneNumberGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_PhoneNumberGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_PhoneNumberGroupRowChangeEventHandler(object sender, tblConfig_CA_PhoneNumberGroupRowChangeEvent e);
        public partial class tblConfig_CA_PhoneNumberGroupMembersDataTable : DSYourSiteTable<tblConfig_CA_PhoneNumberGroupMembersRow> {
            public tblConfig_CA_PhoneNumberGroupMembersDataTable() : base("tblConfig_CA_PhoneNumberGroupMembers", "FKPhoneNumberGroup", typeof(System.Guid), "FKPhoneNumber", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CA_PhoneNumberGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKPhoneNumberGroupColumn => Columns["FKPhoneNumberGroup"];
            public DataColumn FKPhoneNumberColumn => Columns["FKPhoneNumber"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CA_PhoneNumberGroupMembersRow NewtblConfig_CA_PhoneNumberGroupMembersRow() => (tblConfig_CA_PhoneNumberGroupMembersRow)NewRow();
            public void AddtblConfig_CA_PhoneNumberGroupMembersRow(tblConfig_CA_PhoneNumberGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_CA_PhoneNumberGroupMembersRow(tblConfig_CA_PhoneNumberGroupMembersRow row) => Rows.Remove(row);
        }
        public class tblConfig_CA_PhoneNumberGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_CA_PhoneNumberGroupMembersRowChangeEvent(tblConfig_CA_PhoneNumberGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_PhoneNumberGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_PhoneNumberGroupMembersRowChangeEventHandler(object sender, tblConfig_CA_PhoneNumberGroupMembersRowChangeEvent e);
        public partial class tblConfig_CA_RateDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnSurchargePerCall;
            public DataColumn SurchargePerCallColumn => this.columnSurchargePerCall;
            private DataColumn columnCostBoundarySeconds;
            private DataColumn columnCostBoundaryPercentSurcharge;
            private DataColumn columnCostBoundaryCostSurcharge;
            private DataColumn columnCreatedOn;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedOn;
            private DataColumn columnModifiedBy;
            private DataColumn columnRoundToCostInterval;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            private DataColumn columnFKTimeSlot;
            public DataColumn FKTimeSlotColumn => this.columnFKTimeSlot;
            private DataColumn columnFKRate;
            public DataColumn FKRateColumn => this.columnFKRate;
            private DataColumn columnFirstCost;
            public DataColumn FirstCostColumn => this.columnFirstCost;
            private DataColumn columnFirstCostIntervalSeconds;
            public DataColumn FirstCostIntervalSecondsColumn => this.columnFirstCostIntervalSeconds;
            private DataColumn columnSubsequentCost;
            public DataColumn SubsequentCostColumn => this.columnSubsequentCost;
            private DataColumn columnSubsequentCostIntervalSeconds;
            public DataColumn SubsequentCostIntervalSecondsColumn => this.columnSubsequentCostIntervalSeconds;
            public tblConfig_CA_RateDataTable() { this.TableName = "tblConfig_CA_Rate"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_CA_RateDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            private tblConfig_CA_ChargeBandRowChangeEventHandler atz;
            private tblConfig_CA_ChargeBandRowChangeEventHandler aua;
            private tblConfig_CA_ChargeBandRowChangeEventHandler aub;
            private tblConfig_CA_RateRowChangeEventHandler atv;
            private tblConfig_CA_RateRowChangeEventHandler atw;
            private tblConfig_CA_RateRowChangeEventHandler atx;
            private tblConfig_CA_RateRowChangeEventHandler aty;
        }
        public class tblConfig_CA_RateRowChangeEvent : EventArgs {
            public tblConfig_CA_RateRowChangeEvent(tblConfig_CA_RateRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_RateRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_RateRowChangeEventHandler(object sender, tblConfig_CA_RateRowChangeEvent e);
        public partial class tblConfig_CA_ChargeBandDataTable {
            private DataColumn columnCostBoundarySeconds;
            public DataColumn CostBoundarySecondsColumn => this.columnCostBoundarySeconds;
            private DataColumn columnCostBoundaryPercentSurcharge;
            public DataColumn CostBoundaryPercentSurchargeColumn => this.columnCostBoundaryPercentSurcharge;
            private DataColumn columnCostBoundaryCostSurcharge;
            public DataColumn CostBoundaryCostSurchargeColumn => this.columnCostBoundaryCostSurcharge;
            private DataColumn columnRoundToCostInterval;
            public DataColumn RoundToCostIntervalColumn => this.columnRoundToCostInterval;
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnFKTimeSlot = base.Columns["FKTimeSlot"]; this.columnFKRate = base.Columns["FKRate"]; this.columnFirstCost = base.Columns["FirstCost"]; this.columnFirstCostIntervalSeconds = base.Columns["FirstCostIntervalSeconds"]; this.columnSubsequentCost = base.Columns["SubsequentCost"]; this.columnCostBoundarySeconds = base.Columns["CostBoundarySeconds"]; this.columnCostBoundaryPercentSurcharge = base.Columns["CostBoundaryPercentSurcharge"]; this.columnCostBoundaryCostSurcharge = base.Columns["CostBoundaryCostSurcharge"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnRoundToCostInterval = base.Columns["RoundToCostInterval"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; this.columnSubsequentCostIntervalSeconds = base.Columns["SubsequentCostIntervalSeconds"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnFKTimeSlot = new DataColumn("FKTimeSlot", typeof(System.Guid))); base.Columns.Add(this.columnFKRate = new DataColumn("FKRate", typeof(System.Guid))); base.Columns.Add(this.columnFirstCost = new DataColumn("FirstCost", typeof(decimal))); base.Columns.Add(this.columnFirstCostIntervalSeconds = new DataColumn("FirstCostIntervalSeconds", typeof(int))); base.Columns.Add(this.columnSubsequentCost = new DataColumn("SubsequentCost", typeof(decimal))); base.Columns.Add(this.columnCostBoundarySeconds = new DataColumn("CostBoundarySeconds", typeof(string))); base.Columns.Add(this.columnCostBoundaryPercentSurcharge = new DataColumn("CostBoundaryPercentSurcharge", typeof(string))); base.Columns.Add(this.columnCostBoundaryCostSurcharge = new DataColumn("CostBoundaryCostSurcharge", typeof(string))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnRoundToCostInterval = new DataColumn("RoundToCostInterval", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(string))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(string))); base.Columns.Add(this.columnSubsequentCostIntervalSeconds = new DataColumn("SubsequentCostIntervalSeconds", typeof(int))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_CA_ChargeBandRow NewtblConfig_CA_ChargeBandRow() => (tblConfig_CA_ChargeBandRow)this.NewRow();
            public void AddtblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) { this.Rows.Add(row); }
            public void RemovetblConfig_CA_ChargeBandRow(tblConfig_CA_ChargeBandRow row) { this.Rows.Remove(row); }
            public tblConfig_CA_ChargeBandRow FindByPkey(System.Guid Pkey) => (tblConfig_CA_ChargeBandRow)this.Rows.Find(Pkey);
            protected override Type GetRowType() => typeof(tblConfig_CA_ChargeBandRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_CA_ChargeBandRow(builder);
            protected override DataTable CreateInstance() => new tblConfig_CA_ChargeBandDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
            private tblConfig_CA_RateRowChangeEventHandler atv;
            private tblConfig_CA_RateRowChangeEventHandler atw;
            private tblConfig_CA_RateRowChangeEventHandler atx;
            private tblConfig_CA_RateRowChangeEventHandler aty;
        }
        public class tblConfig_CA_ChargeBandRowChangeEvent : EventArgs {
            public tblConfig_CA_ChargeBandRowChangeEvent(tblConfig_CA_ChargeBandRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_ChargeBandRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_ChargeBandRowChangeEventHandler(object sender, tblConfig_CA_ChargeBandRowChangeEvent e);
        public partial class tblCCS_RecurrenceRow : DataRow {
            internal tblCCS_RecurrenceRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblCCS_RecurrenceDataTable : DSYourSiteTable<tblCCS_RecurrenceRow> {
            public tblCCS_RecurrenceDataTable() : base("tblCCS_Recurrence", "RecurrenceID", typeof(System.Guid), "StartDate", typeof(System.DateTime), "EndDate", typeof(System.DateTime), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblCCS_RecurrenceDataTable(DataTable table) : base(table) { }
        }
        public class tblCCS_RecurrenceRowChangeEvent : EventArgs {
            public tblCCS_RecurrenceRowChangeEvent(tblCCS_RecurrenceRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_RecurrenceRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_RecurrenceRowChangeEventHandler(object sender, tblCCS_RecurrenceRowChangeEvent e);
        public partial class tblConfig_CA_SubscriberGroup_MembersRow : DataRow {
            internal tblConfig_CA_SubscriberGroup_MembersRow(DataRowBuilder rb) : base(rb) { }
            public tblConfig_CA_SubscriberRow tblConfig_CA_SubscriberRow { get => ((DSYourSite)this.Table.DataSet).tblConfig_CA_Subscriber.FindByPkey((Guid)this["FKSubscriber"]); set => this["FKSubscriber"] = value.Pkey; }
        }
        public partial class tblConfig_CA_SubscriberGroup_MembersDataTable : DSYourSiteTable<tblConfig_CA_SubscriberGroup_MembersRow> {
            public tblConfig_CA_SubscriberGroup_MembersDataTable() : base("tblConfig_CA_SubscriberGroup_Members", "Pkey", typeof(System.Guid), "FKSubscriberGroup", typeof(System.Guid), "FKSubscriber", typeof(System.Guid)) { }
            internal tblConfig_CA_SubscriberGroup_MembersDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_CA_SubscriberGroup_MembersRowChangeEvent : EventArgs {
            public tblConfig_CA_SubscriberGroup_MembersRowChangeEvent(tblConfig_CA_SubscriberGroup_MembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CA_SubscriberGroup_MembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CA_SubscriberGroup_MembersRowChangeEventHandler(object sender, tblConfig_CA_SubscriberGroup_MembersRowChangeEvent e);
        public partial class tblConfig_QueueAnnouncementRow : DataRow {
            internal tblConfig_QueueAnnouncementRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_QueueAnnouncementDataTable : DSYourSiteTable<tblConfig_QueueAnnouncementRow> {
            public tblConfig_QueueAnnouncementDataTable() : base("tblConfig_QueueAnnouncement") { }
            internal tblConfig_QueueAnnouncementDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_QueueAnnouncementRowChangeEvent : EventArgs {
            public tblConfig_QueueAnnouncementRowChangeEvent(tblConfig_QueueAnnouncementRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueAnnouncementRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_RecordedAnnouncementRow : DataRow {
            internal tblConfig_RecordedAnnouncementRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_RecordedAnnouncementDataTable : DSYourSiteTable<tblConfig_RecordedAnnouncementRow> {
            public tblConfig_RecordedAnnouncementDataTable() : base("tblConfig_RecordedAnnouncement") { }
            internal tblConfig_RecordedAnnouncementDataTable(DataTable table) : base(table) { }
        }
        public partial class tblConfig_RecordedAnnouncementRowChangeEvent { private tblConfig_RecordedAnnouncementRow eventRow; private DataRowAction eventAction; public tblConfig_RecordedAnnouncementRowChangeEvent(tblConfig_RecordedAnnouncementRow row, DataRowAction action) { this.eventRow = row; this.eventAction = action; } public tblConfig_RecordedAnnouncementRow Row => this.eventRow; }
        public partial class tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable : DSYourSiteTable<tblConfig_QueueAnnouncement_RecordedAnnouncementRow> {
            public tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable() : base("tblConfig_QueueAnnouncement_RecordedAnnouncement", "PlayOrder", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable(DataTable table) : base(table) { }
            public DataColumn PlayOrderColumn => Columns["PlayOrder"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_QueueAnnouncement_RecordedAnnouncementRow NewtblConfig_QueueAnnouncement_RecordedAnnouncementRow() => (tblConfig_QueueAnnouncement_RecordedAnnouncementRow)NewRow();
            public void AddtblConfig_QueueAnnouncement_RecordedAnnouncementRow(tblConfig_QueueAnnouncement_RecordedAnnouncementRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueAnnouncement_RecordedAnnouncementRow(tblConfig_QueueAnnouncement_RecordedAnnouncementRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_QueueAnnouncement_RecordedAnnouncementRow { private tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable tabletblConfig_QueueAnnouncement_RecordedAnnouncement; }
        public partial class tblConfig_QueueAnnouncement_RecordedAnnouncementRow {
            internal tblConfig_QueueAnnouncement_RecordedAnnouncementRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement = (tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable)this.Table; }
        }
        public partial class tblEnterprise_ClusterNameDataTable : DSYourSiteTable<tblEnterprise_ClusterNameRow> {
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
        public partial class tblEnterprise_ComputerDataTable : DSYourSiteTable<tblEnterprise_ComputerRow> {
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
        public partial class tblEnterpriseConfig_EnterpriseDataTable {
            private DataColumn columnActiveDirectorySyncPaths;
            public DataColumn ActiveDirectorySyncPathsColumn => this.columnActiveDirectorySyncPaths;
            private DataColumn columnScheduleSyncFrequency;
            public DataColumn ScheduleSyncFrequencyColumn => this.columnScheduleSyncFrequency;
            private DataColumn columnSyncStamp;
            public DataColumn SyncStampColumn => this.columnSyncStamp;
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
            private DataColumn columnLicenseMaxOpenMedia;
            public DataColumn LicenseMaxOpenMediaColumn => this.columnLicenseMaxOpenMedia;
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
            private DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            public DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn => this.columnIsEmployeeIDAssociatedWithNewAgents;
            private DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            public DataColumn IsEmployeeIDAssociatedWithExtensionsColumn => this.columnIsEmployeeIDAssociatedWithExtensions;
            private DataColumn columnIsValidationRunNightly;
            public DataColumn IsValidationRunNightlyColumn => this.columnIsValidationRunNightly;
            private DataColumn columnUseSiteBasedSecurity;
            public DataColumn UseSiteBasedSecurityColumn => this.columnUseSiteBasedSecurity;
            private DataColumn columnEnableDataAnalytics;
            public DataColumn EnableDataAnalyticsColumn => this.columnEnableDataAnalytics;
            private DataColumn columnEnableDataAnalyticsKeepCallEvents;
            public DataColumn EnableDataAnalyticsKeepCallEventsColumn => this.columnEnableDataAnalyticsKeepCallEvents;
            private DataColumn columnEnableDataAnalyticsManualSummary;
            public DataColumn EnableDataAnalyticsManualSummaryColumn => this.columnEnableDataAnalyticsManualSummary;
            private DataColumn columnEnableDataAnalyticsNightlySummary;
            public DataColumn EnableDataAnalyticsNightlySummaryColumn => this.columnEnableDataAnalyticsNightlySummary;
            private DataColumn columnIsLifeCycleReportsOn;
            public DataColumn IsLifeCycleReportsOnColumn => this.columnIsLifeCycleReportsOn;
            public tblEnterpriseConfig_EnterpriseDataTable() { this.TableName = "tblEnterpriseConfig_Enterprise"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_EnterpriseDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnActiveDirectorySyncPaths = base.Columns["ActiveDirectorySyncPaths"]; this.columnScheduleSyncFrequency = base.Columns["ScheduleSyncFrequency"]; this.columnSyncStamp = base.Columns["SyncStamp"]; this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnLastModified = base.Columns["LastModified"]; this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"]; this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"]; this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"]; this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"]; this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"]; this.columnLicenseMaxOpenMedia = base.Columns["LicenseMaxOpenMedia"]; this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"]; this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"]; this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"]; this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"]; this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"]; this.columnServerIPAddress = base.Columns["ServerIPAddress"]; this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"]; this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"]; this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"]; this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"]; this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"]; this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"]; this.columnVersion = base.Columns["Version"]; this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"]; this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"]; this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"]; this.columnMaintMinutes = base.Columns["MaintMinutes"]; this.columnIsDemo = base.Columns["IsDemo"]; this.columnDemoExpires = base.Columns["DemoExpires"]; this.columnSiteKey = base.Columns["SiteKey"]; this.columnIsLicensed = base.Columns["IsLicensed"]; this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"]; this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"]; this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"]; this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"]; this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"]; this.columnPurgeThreshold = base.Columns["PurgeThreshold"]; this.columnWarnThreshold = base.Columns["WarnThreshold"]; this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"]; this.columnPurgingEnabled = base.Columns["PurgingEnabled"]; this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"]; this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"]; this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"]; this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"]; this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"]; this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"]; this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"]; this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"]; this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"]; this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"]; this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"]; this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"]; this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"]; this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"]; this.columnEmployeePkey = base.Columns["EmployeePkey"]; this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"]; this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"]; this.columnScreenPopType = base.Columns["ScreenPopType"]; this.columnCommandLineValue = base.Columns["CommandLineValue"]; this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"]; this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"]; this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"]; this.columnUseSiteBasedSecurity = base.Columns["UseSiteBasedSecurity"]; this.columnAuthenticationType = base.Columns["AuthenticationType"]; this.columnEnableDataAnalytics = base.Columns["EnableDataAnalytics"]; this.columnEnableDataAnalyticsKeepCallEvents = base.Columns["EnableDataAnalyticsKeepCallEvents"]; this.columnEnableDataAnalyticsManualSummary = base.Columns["EnableDataAnalyticsManualSummary"]; this.columnEnableDataAnalyticsNightlySummary = base.Columns["EnableDataAnalyticsNightlySummary"]; this.columnIsLifeCycleReportsOn = base.Columns["IsLifeCycleReportsOn"]; }
            private void InitClass() { base.Columns.Add(new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnActiveDirectorySyncPaths = new DataColumn("ActiveDirectorySyncPaths", typeof(string))); base.Columns.Add(this.columnScheduleSyncFrequency = new DataColumn("ScheduleSyncFrequency", typeof(string))); base.Columns.Add(this.columnSyncStamp = new DataColumn("SyncStamp", typeof(System.Guid))); base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnLastModified = new DataColumn("LastModified", typeof(System.DateTime))); base.Columns.Add(this.columnLicenseSerialNumber = new DataColumn("LicenseSerialNumber", typeof(string))); base.Columns.Add(this.columnLicenseMaxVoice = new DataColumn("LicenseMaxVoice", typeof(int))); base.Columns.Add(this.columnLicenseMaxVoiceMiTAI = new DataColumn("LicenseMaxVoiceMiTAI", typeof(int))); base.Columns.Add(this.columnLicenseMaxiQueue = new DataColumn("LicenseMaxiQueue", typeof(int))); base.Columns.Add(this.columnLicenseMaxEmail = new DataColumn("LicenseMaxEmail", typeof(int))); base.Columns.Add(this.columnLicenseMaxOpenMedia = new DataColumn("LicenseMaxOpenMedia", typeof(int))); base.Columns.Add(this.columnLicenseMaxMultiMediaAgents = new DataColumn("LicenseMaxMultiMediaAgents", typeof(int))); base.Columns.Add(this.columnLicenseMaxKnowledgeBase = new DataColumn("LicenseMaxKnowledgeBase", typeof(int))); base.Columns.Add(this.columnLicenseMaxChat = new DataColumn("LicenseMaxChat", typeof(int))); base.Columns.Add(this.columnLicenseMaxWebCollaboration = new DataColumn("LicenseMaxWebCollaboration", typeof(int))); base.Columns.Add(this.columnLicenseMaintenanceExpires = new DataColumn("LicenseMaintenanceExpires", typeof(System.DateTime))); base.Columns.Add(this.columnServerIPAddress = new DataColumn("ServerIPAddress", typeof(string))); base.Columns.Add(this.columnServerAlternateHTTPPort = new DataColumn("ServerAlternateHTTPPort", typeof(int))); base.Columns.Add(this.columnServerIsUsingSSL = new DataColumn("ServerIsUsingSSL", typeof(bool))); base.Columns.Add(this.columnMaintenace_StartStopSQL = new DataColumn("Maintenace_StartStopSQL", typeof(bool))); base.Columns.Add(this.columnMaintenance_StartStopIIS = new DataColumn("Maintenance_StartStopIIS", typeof(bool))); base.Columns.Add(this.columnSuperAdvisorPort = new DataColumn("SuperAdvisorPort", typeof(int))); base.Columns.Add(this.columnSuperAuditorPort = new DataColumn("SuperAuditorPort", typeof(int))); base.Columns.Add(this.columnVersion = new DataColumn("Version", typeof(string))); base.Columns.Add(this.columnZipFilesOlderThanXDays = new DataColumn("ZipFilesOlderThanXDays", typeof(int))); base.Columns.Add(this.columnPurgeReportsOlderThanXDays = new DataColumn("PurgeReportsOlderThanXDays", typeof(int))); base.Columns.Add(this.columnDeleteConfigBackupFilesOlderThanXDays = new DataColumn("DeleteConfigBackupFilesOlderThanXDays", typeof(int))); base.Columns.Add(this.columnMaintMinutes = new DataColumn("MaintMinutes", typeof(int))); base.Columns.Add(this.columnIsDemo = new DataColumn("IsDemo", typeof(int))); base.Columns.Add(this.columnDemoExpires = new DataColumn("DemoExpires", typeof(System.DateTime))); base.Columns.Add(this.columnSiteKey = new DataColumn("SiteKey", typeof(string))); base.Columns.Add(this.columnIsLicensed = new DataColumn("IsLicensed", typeof(int))); base.Columns.Add(this.columnLicenseMax6120Employees = new DataColumn("LicenseMax6120Employees", typeof(int))); base.Columns.Add(this.columnLicenseMaxCostAllocationEmployees = new DataColumn("LicenseMaxCostAllocationEmployees", typeof(int))); base.Columns.Add(this.columnLicenseMaxCostAllocationMediaServers = new DataColumn("LicenseMaxCostAllocationMediaServers", typeof(int))); base.Columns.Add(this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = new DataColumn("CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud", typeof(decimal))); base.Columns.Add(this.columnIsLicensedFor6125 = new DataColumn("IsLicensedFor6125", typeof(bool))); base.Columns.Add(this.columnPurgeThreshold = new DataColumn("PurgeThreshold", typeof(int))); base.Columns.Add(this.columnWarnThreshold = new DataColumn("WarnThreshold", typeof(int))); base.Columns.Add(this.columnPurgeBackThresholdMB = new DataColumn("PurgeBackThresholdMB", typeof(int))); base.Columns.Add(this.columnPurgingEnabled = new DataColumn("PurgingEnabled", typeof(bool))); base.Columns.Add(this.columnReclaimSQLMemoryAfterPurge = new DataColumn("ReclaimSQLMemoryAfterPurge", typeof(bool))); base.Columns.Add(this.columnIsLicensedForTrafficReporting = new DataColumn("IsLicensedForTrafficReporting", typeof(bool))); base.Columns.Add(this.columnIsLicensedForSubscriberModule = new DataColumn("IsLicensedForSubscriberModule", typeof(bool))); base.Columns.Add(this.columnAdminEmailAddress = new DataColumn("AdminEmailAddress", typeof(string))); base.Columns.Add(this.columnCorporateLogoURL = new DataColumn("CorporateLogoURL", typeof(string))); base.Columns.Add(this.columnPingPongProtectionMinutes = new DataColumn("PingPongProtectionMinutes", typeof(int))); base.Columns.Add(this.columnExchangeRouterOutboundPort = new DataColumn("ExchangeRouterOutboundPort", typeof(int))); base.Columns.Add(this.columnShowWarrantyExpiredSystemMessage = new DataColumn("ShowWarrantyExpiredSystemMessage", typeof(bool))); base.Columns.Add(this.columnNumberOfTrafficTSpans = new DataColumn("NumberOfTrafficTSpans", typeof(int))); base.Columns.Add(this.columnNumberOfSubscriberExtns = new DataColumn("NumberOfSubscriberExtns", typeof(int))); base.Columns.Add(this.columnMiTAIProxyServerPort = new DataColumn("MiTAIProxyServerPort", typeof(int))); base.Columns.Add(this.columnSMTPServerAssociated = new DataColumn("SMTPServerAssociated", typeof(System.Guid))); base.Columns.Add(this.columnEmailNotificationInterval = new DataColumn("EmailNotificationInterval", typeof(int))); base.Columns.Add(this.columnEnableCrticalAlaram = new DataColumn("EnableCrticalAlaram", typeof(bool))); base.Columns.Add(this.columnEmployeePkey = new DataColumn("EmployeePkey", typeof(System.Guid))); base.Columns.Add(this.columnIsCollectedDigitDisplayOn = new DataColumn("IsCollectedDigitDisplayOn", typeof(bool))); base.Columns.Add(this.columnIsScreenPopOn = new DataColumn("IsScreenPopOn", typeof(bool))); base.Columns.Add(this.columnScreenPopType = new DataColumn("ScreenPopType", typeof(int))); base.Columns.Add(this.columnCommandLineValue = new DataColumn("CommandLineValue", typeof(string))); base.Columns.Add(this.columnIsEmployeeIDAssociatedWithNewAgents = new DataColumn("IsEmployeeIDAssociatedWithNewAgents", typeof(bool))); base.Columns.Add(this.columnIsEmployeeIDAssociatedWithExtensions = new DataColumn("IsEmployeeIDAssociatedWithExtensions", typeof(bool))); base.Columns.Add(this.columnIsValidationRunNightly = new DataColumn("IsValidationRunNightly", typeof(bool))); base.Columns.Add(this.columnUseSiteBasedSecurity = new DataColumn("UseSiteBasedSecurity", typeof(bool))); base.Columns.Add(this.columnAuthenticationType = new DataColumn("AuthenticationType", typeof(int))); base.Columns.Add(new DataColumn("MisyncUpdateDeviceNames", typeof(bool))); base.Columns.Add(new DataColumn("MisyncFKDefaultSite", typeof(System.Guid))); base.Columns.Add(new DataColumn("MisyncFKDefaultSecurityRole", typeof(System.Guid))); base.Columns.Add(new DataColumn("MisyncFKDefaultSchedule", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; base.Columns.Add(this.columnEnableDataAnalytics = new DataColumn("EnableDataAnalytics", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnEnableDataAnalyticsKeepCallEvents = new DataColumn("EnableDataAnalyticsKeepCallEvents", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnEnableDataAnalyticsManualSummary = new DataColumn("EnableDataAnalyticsManualSummary", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnEnableDataAnalyticsNightlySummary = new DataColumn("EnableDataAnalyticsNightlySummary", typeof(bool)) { DefaultValue = false }); base.Columns.Add(this.columnIsLifeCycleReportsOn = new DataColumn("IsLifeCycleReportsOn", typeof(bool))); base.Columns.Add(new DataColumn("VWMDefaultDestination", typeof(string))); }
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
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsActiveDirectorySyncPathsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn); }
        public partial class tblEnterpriseConfig_EnterpriseRow { public string ActiveDirectorySyncPaths { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ActiveDirectorySyncPathsColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public string ScheduleSyncFrequency { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ScheduleSyncFrequencyColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsUseSiteBasedSecurityNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn); }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool UseSiteBasedSecurity { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.UseSiteBasedSecurityColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool MisyncUpdateDeviceNames { get => (bool)this["MisyncUpdateDeviceNames"]; set => this["MisyncUpdateDeviceNames"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsMisyncFKDefaultSiteNull() => this.IsNull("MisyncFKDefaultSite"); }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.Guid MisyncFKDefaultSite { get => (System.Guid)this["MisyncFKDefaultSite"]; set => this["MisyncFKDefaultSite"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsMisyncFKDefaultSecurityRoleNull() => this.IsNull("MisyncFKDefaultSecurityRole"); }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.Guid MisyncFKDefaultSecurityRole { get => (System.Guid)this["MisyncFKDefaultSecurityRole"]; set => this["MisyncFKDefaultSecurityRole"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsMisyncFKDefaultScheduleNull() => this.IsNull("MisyncFKDefaultSchedule"); }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.Guid MisyncFKDefaultSchedule { get => (System.Guid)this["MisyncFKDefaultSchedule"]; set => this["MisyncFKDefaultSchedule"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.Guid SyncStamp { get => (System.Guid)this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.SyncStampColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool EnableDataAnalytics { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool EnableDataAnalyticsKeepCallEvents { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsKeepCallEventsColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool EnableDataAnalyticsManualSummary { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsManualSummaryColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool EnableDataAnalyticsNightlySummary { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EnableDataAnalyticsNightlySummaryColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public bool IsLifeCycleReportsOn { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public string VWMDefaultDestination { get => this.IsNull("VWMDefaultDestination") ? null : (string)this["VWMDefaultDestination"]; set => this["VWMDefaultDestination"] = value; } }
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "FKNodeType", typeof(int), "FKSite", typeof(System.Guid), "IPPort", typeof(int), "Name", typeof(string), "NodeID", typeof(int), "Pkey", typeof(System.Guid), "IPAddress", typeof(string), "EnableManualSummary", typeof(bool), "CallRecorderType", typeof(string), "CallRecorderConnectionInfo", typeof(string), "IsHistorical", typeof(bool), "MisyncSkipSync", typeof(bool), "UserName", typeof(string), "Password", typeof(string), "FKComputerName", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "FKClusterName", typeof(System.Guid), "SilentMonitor", typeof(string), "IsLicensedForVoice", typeof(bool), "AgentRingingStateTime", typeof(int), "AreaCodeRefId", typeof(System.Guid), "CountryRefId", typeof(System.Guid), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "EnableMaintenanceSummary", typeof(bool), "IgnoreAllAgentSecondaryLines", typeof(bool), "Is24HourEnabled", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "IsTraceReportingEnabled", typeof(bool), "MaxPhoneNumberDigits", typeof(int), "MinPhoneNumberDigits", typeof(int), "MaximumDigits", typeof(int), "MinimumDigits", typeof(int), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "OutboundDialingPrefix", typeof(string), "PostfixDigits", typeof(string), "PrefixDigits", typeof(string), "DefaultCOR", typeof(int), "MisyncLastSyncTime", typeof(System.DateTime), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "BindToThisIPOnly", typeof(bool), "CreatedOn", typeof(System.DateTime), "LastModified", typeof(System.DateTime), "MediaServerController", typeof(int), "ModifiedOn", typeof(System.DateTime)) { CloudlinkEnabledColumn.DefaultValue = false; DoCreditNonAnsOutboundCallsColumn.DefaultValue = false; Columns["EnableManualSummary"].DefaultValue = true; Columns["IsHistorical"].DefaultValue = false; Columns["MisyncSkipSync"].DefaultValue = false; Columns["AgentRingingStateTime"].DefaultValue = 60; Columns["EnableMaintenanceSummary"].DefaultValue = true; Columns["IgnoreAllAgentSecondaryLines"].DefaultValue = false; Columns["Is24HourEnabled"].DefaultValue = false; Columns["IsTraceReportingEnabled"].DefaultValue = true; Columns["MkbDndStartOnlyAfterCallIsOver"].DefaultValue = false; Columns["BindToThisIPOnly"].DefaultValue = false; Columns["MediaServerController"].DefaultValue = 2; }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeTypeColumn => Columns["FKNodeType"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn IPPortColumn => Columns["IPPort"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn NodeIDColumn => Columns["NodeID"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IPAddressColumn => Columns["IPAddress"];
            public DataColumn EnableManualSummaryColumn => Columns["EnableManualSummary"];
            public DataColumn CallRecorderTypeColumn => Columns["CallRecorderType"];
            public DataColumn CallRecorderConnectionInfoColumn => Columns["CallRecorderConnectionInfo"];
            public DataColumn UserNameColumn => Columns["UserName"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn FKFailOverColumn => Columns["FKFailOver"];
            public DataColumn FKClusterNameColumn => Columns["FKClusterName"];
            public DataColumn SilentMonitorColumn => Columns["SilentMonitor"];
            public DataColumn IsLicensedForVoiceColumn => Columns["IsLicensedForVoice"];
            public DataColumn AgentRingingStateTimeColumn => Columns["AgentRingingStateTime"];
            public DataColumn AreaCodeRefIdColumn => Columns["AreaCodeRefId"];
            public DataColumn CountryRefIdColumn => Columns["CountryRefId"];
            public DataColumn CallCosting_DefaultCarrierPlanIDColumn => Columns["CallCosting_DefaultCarrierPlanID"];
            public DataColumn CloudlinkEnabledColumn => Columns["CloudlinkEnabled"];
            public DataColumn DoCreditNonAnsOutboundCallsColumn => Columns["DoCreditNonAnsOutboundCalls"];
            public DataColumn EnableMaintenanceSummaryColumn => Columns["EnableMaintenanceSummary"];
            public DataColumn IgnoreAllAgentSecondaryLinesColumn => Columns["IgnoreAllAgentSecondaryLines"];
            public DataColumn Is24HourEnabledColumn => Columns["Is24HourEnabled"];
            public DataColumn IsLicensedForCallAccountingColumn => Columns["IsLicensedForCallAccounting"];
            public DataColumn IsTraceReportingEnabledColumn => Columns["IsTraceReportingEnabled"];
            public DataColumn MaxPhoneNumberDigitsColumn => Columns["MaxPhoneNumberDigits"];
            public DataColumn MinPhoneNumberDigitsColumn => Columns["MinPhoneNumberDigits"];
            public DataColumn MaximumDigitsColumn => Columns["MaximumDigits"];
            public DataColumn MinimumDigitsColumn => Columns["MinimumDigits"];
            public DataColumn MkbDndStartOnlyAfterCallIsOverColumn => Columns["MkbDndStartOnlyAfterCallIsOver"];
            public DataColumn OutboundDialingPrefixColumn => Columns["OutboundDialingPrefix"];
            public DataColumn PostfixDigitsColumn => Columns["PostfixDigits"];
            public DataColumn PrefixDigitsColumn => Columns["PrefixDigits"];
            public tblEnterpriseConfig_NodeRow NewtblEnterpriseConfig_NodeRow() => (tblEnterpriseConfig_NodeRow)NewRow();
            public void AddtblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_NodeRow(tblEnterpriseConfig_NodeRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_NodeRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_NodeRow)Rows.Find(Pkey);
            public DataColumn DefaultCORColumn => Columns["DefaultCOR"];
            public DataColumn MisyncLastSyncTimeColumn => Columns["MisyncLastSyncTime"];
        }
        public partial class tblEnterpriseConfig_NodeRow { public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint => IsNull("FKAuditHoldingCallsAfterXXSecs") ? null : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<tblLookup_AuditCallsRow>(((DSYourSite)this.Table.DataSet).tblLookup_AuditCalls.Rows), r => Equals(r["PKey"], this["FKAuditHoldingCallsAfterXXSecs"])); }
        public partial class tblEnterpriseConfig_NodeRow { public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint => IsNull("FKAuditPrimeLineCallsAfterXXSecs") ? null : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<tblLookup_AuditCallsRow>(((DSYourSite)this.Table.DataSet).tblLookup_AuditCalls.Rows), r => Equals(r["PKey"], this["FKAuditPrimeLineCallsAfterXXSecs"])); }
        public partial class tblEnterpriseConfig_NodeRow { public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint => IsNull("FKAuditSecondaryLineCallsAfterXXSecs") ? null : System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<tblLookup_AuditCallsRow>(((DSYourSite)this.Table.DataSet).tblLookup_AuditCalls.Rows), r => Equals(r["PKey"], this["FKAuditSecondaryLineCallsAfterXXSecs"])); }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsUserNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.UserNameColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string UserName { get => (string)this[this.tabletblEnterpriseConfig_Node.UserNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsPasswordNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PasswordColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string Password { get => (string)this[this.tabletblEnterpriseConfig_Node.PasswordColumn]; set => this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsFKComputerNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKComputerNameColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid FKComputerName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsFKFailOverNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKFailOverColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid FKFailOver { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsFKClusterNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid FKClusterName { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public string SilentMonitor { get => (string)this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn]; set => this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsLicensedForVoice { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int FKNodeType { get => (int)this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKNodeTypeColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int IPPort { get => (int)this[this.tabletblEnterpriseConfig_Node.IPPortColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPPortColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.NameColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string Name { get => (string)this[this.tabletblEnterpriseConfig_Node.NameColumn]; set => this[this.tabletblEnterpriseConfig_Node.NameColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int NodeID { get => (int)this[this.tabletblEnterpriseConfig_Node.NodeIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.NodeIDColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node.PkeyColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public string IPAddress { get => (string)this[this.tabletblEnterpriseConfig_Node.IPAddressColumn]; set => this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsHistorical { get => (bool)this["IsHistorical"]; set => this["IsHistorical"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool MisyncSkipSync { get => (bool)this["MisyncSkipSync"]; set => this["MisyncSkipSync"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool EnableManualSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node; }
        public partial class tblEnterpriseConfig_NodeRow { public string CallRecorderType { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsCallRecorderTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string CallRecorderConnectionInfo { get => (string)this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsCallRecorderConnectionInfoNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public tblEnterprise_ClusterNameRow tblEnterprise_ClusterNameRow { get => ((DSYourSite)this.Table.DataSet).tblEnterprise_ClusterName.FindByPkey((Guid)this["FKClusterName"]); set => this["FKClusterName"] = value.Pkey; } }
        public partial class tblEnterpriseConfig_NodeRow { public tblLookup_NodeTypeRow tblLookup_NodeTypeRow { get => ((DSYourSite)this.Table.DataSet).tblLookup_NodeType.FindByPKey(this.FKNodeType); set => this.FKNodeType = value.PKey; } }
        public partial class tblEnterpriseConfig_NodeRow { public int AgentRingingStateTime { get => (int)this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node.AgentRingingStateTimeColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid AreaCodeRefId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.AreaCodeRefIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.AreaCodeRefIdColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid CountryRefId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CountryRefIdColumn]; set => this[this.tabletblEnterpriseConfig_Node.CountryRefIdColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsCallCosting_DefaultCarrierPlanIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public System.Guid CallCosting_DefaultCarrierPlanID { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn]; set => this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool CloudlinkEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool DoCreditNonAnsOutboundCalls { get => (bool)this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn]; set => this[this.tabletblEnterpriseConfig_Node.DoCreditNonAnsOutboundCallsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool EnableMaintenanceSummary { get => (bool)this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn]; set => this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IgnoreAllAgentSecondaryLines { get => (bool)this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn]; set => this[this.tabletblEnterpriseConfig_Node.IgnoreAllAgentSecondaryLinesColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool Is24HourEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.Is24HourEnabledColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsIsLicensedForCallAccountingNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsLicensedForCallAccounting { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsIsLicensedForVoiceNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsTraceReportingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node.IsTraceReportingEnabledColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int MaxPhoneNumberDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MaxPhoneNumberDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MaxPhoneNumberDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int MinPhoneNumberDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MinPhoneNumberDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MinPhoneNumberDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsMaximumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public int MaximumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsMinimumDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public int MinimumDigits { get => (int)this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool MkbDndStartOnlyAfterCallIsOver { get => (bool)this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn]; set => this[this.tabletblEnterpriseConfig_Node.MkbDndStartOnlyAfterCallIsOverColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsOutboundDialingPrefixNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string OutboundDialingPrefix { get => (string)this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn]; set => this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsPostfixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string PostfixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsPrefixDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public string PrefixDigits { get => (string)this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsSilentMonitorNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.SilentMonitorColumn); }
        public partial class tblEnterpriseConfig_NodeRow { public bool IsDefaultCORNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCORColumn); }
        // the node's extensions (tblConfig_Extension.FKNode), for 152's DeviceSyncEngine
        public partial class tblEnterpriseConfig_NodeRow { public tblConfig_ExtensionRow[] GetExtensionRows() => ((DSYourSite)this.Table.DataSet).tblConfig_Extension.Where(r => r.RowState != DataRowState.Deleted && Equals(r["FKNode"], this.Pkey)).ToArray(); }
        public partial class tblEnterpriseConfig_NodeRow {
            internal tblEnterpriseConfig_NodeRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node = (tblEnterpriseConfig_NodeDataTable)this.Table; }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow> {
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable() : base("tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SecondsToDelayOpen", typeof(int), "MaxMessagePerSecond", typeof(int), "HasACDHotDesking", typeof(bool), "RunInSimulationMode", typeof(bool), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "TrafficComportSettings", typeof(string), "MiTAIPort", typeof(int), "ClusterID", typeof(string), "FKAutoSyncMinutes", typeof(int), "MaxMitaiMonitors", typeof(int), "RunSimulationMiTAIIsConnected", typeof(bool), "CalcRingState", typeof(bool), "ClusterIdDigits", typeof(string), "PbxVersion", typeof(string), "MaxWorkTimerSeconds", typeof(int), "PrimaryNodeId", typeof(string), "IsInGdmMode", typeof(bool), "FKNode", typeof(System.Guid), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationForThisManyPBXDays", typeof(int), "CreatedOn", typeof(System.DateTime), "FKMiTAIRunTimeVersion", typeof(int), "ModifiedOn", typeof(System.DateTime), "FKTimeInterval", typeof(int), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool)) { }
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SecondsToDelayOpenColumn => Columns["SecondsToDelayOpen"];
            public DataColumn MaxMessagePerSecondColumn => Columns["MaxMessagePerSecond"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn TrafficComportSettingsColumn => Columns["TrafficComportSettings"];
            public DataColumn MiTAIPortColumn => Columns["MiTAIPort"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn FKAutoSyncMinutesColumn => Columns["FKAutoSyncMinutes"];
            public DataColumn MaxMitaiMonitorsColumn => Columns["MaxMitaiMonitors"];
            public DataColumn RunSimulationMiTAIIsConnectedColumn => Columns["RunSimulationMiTAIIsConnected"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn ClusterIdDigitsColumn => Columns["ClusterIdDigits"];
            public DataColumn PbxVersionColumn => Columns["PbxVersion"];
            public DataColumn MaxWorkTimerSecondsColumn => Columns["MaxWorkTimerSeconds"];
            public DataColumn PrimaryNodeIdColumn => Columns["PrimaryNodeId"];
            public DataColumn IsInGdmModeColumn => Columns["IsInGdmMode"];
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow() => (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string ACDComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn); }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int MiTAIPort { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn); }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int FKAutoSyncMinutes { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int MaxMitaiMonitors { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int RunSimulationStartTime { get => (int)this["RunSimulationStartTime"]; set => this["RunSimulationStartTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int RunSimulationEndTime { get => (int)this["RunSimulationEndTime"]; set => this["RunSimulationEndTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int RunSimulationSpeedAtThisMultiplier { get => (int)this["RunSimulationSpeedAtThisMultiplier"]; set => this["RunSimulationSpeedAtThisMultiplier"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int RunSimulationForThisManyPBXDays { get => (int)this["RunSimulationForThisManyPBXDays"]; set => this["RunSimulationForThisManyPBXDays"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool RunSimulationMiTAIIsConnected { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool HasACDHotDesking { get => (bool)this["HasACDHotDesking"]; set => this["HasACDHotDesking"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey((Guid)this["Pkey"]); set => this["Pkey"] = value.Pkey; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IsClusterIdDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn); }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string ClusterIdDigits { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IsPbxVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn); }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public string PbxVersion { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int MaxWorkTimerSeconds { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow : DataRow {
            internal tblEnterpriseConfig_Node_Attributes_ExchangeRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_ExchangeRow> {
            public tblEnterpriseConfig_Node_Attributes_ExchangeDataTable() : base("tblEnterpriseConfig_Node_Attributes_Exchange", "Pkey", typeof(System.Guid), "FKNode", typeof(System.Guid), "AutoCaseTicketNumberGeneration", typeof(bool), "CaseNumberPrefix", typeof(string), "CreatedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "DeleteAgentSentOlderThan", typeof(int), "EnableDeleteAgentSent", typeof(bool), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "MediaHandledServiceLevel", typeof(string), "MediaHandlingStartTime", typeof(string), "ModifiedBy", typeof(string), "ModifiedByClientId", typeof(System.Guid), "ModifiedOn", typeof(System.DateTime), "QueueStatsInterval", typeof(int), "TicketNumberPrefix", typeof(string), "TrnsfrMakeBusyAgents", typeof(bool)) { }
            internal tblEnterpriseConfig_Node_Attributes_ExchangeDataTable(DataTable table) : base(table) { }
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow : DataRow {
            internal tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow> {
            public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable() : base("tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer", "Pkey", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow : DataRow {
            internal tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow> {
            public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable() : base("tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer", "Pkey", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow : DataRow {
            internal tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow> {
            public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable() : base("tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer", "Pkey", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow : DataRow {
            internal tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow(DataRowBuilder rb) : base(rb) { }
            public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; }
        }
        public partial class tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow> {
            public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable() : base("tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer", "Pkey", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_SmsProviderRow : DataRow {
            internal tblConfig_SmsProviderRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_SmsProviderDataTable : DSYourSiteTable<tblConfig_SmsProviderRow> {
            public tblConfig_SmsProviderDataTable() : base("tblConfig_SmsProvider") { }
            internal tblConfig_SmsProviderDataTable(DataTable table) : base(table) { }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row : DataRow {
            internal tblEnterpriseConfig_Node_Attributes_SX200Row(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public string TrafficComportSettings { get => (string)this["TrafficComportSettings"]; set => this["TrafficComportSettings"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public string SMDRComportSettings { get => (string)this["SMDRComportSettings"]; set => this["SMDRComportSettings"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public bool Is24HourClockFormat { get => (bool)this["Is24HourClockFormat"]; set => this["Is24HourClockFormat"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200DataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX200Row> {
            public tblEnterpriseConfig_Node_Attributes_SX200DataTable() : base("tblEnterpriseConfig_Node_Attributes_SX200", "TrafficComportSettings", typeof(string), "SMDRComportSettings", typeof(string), "Is24HourClockFormat", typeof(bool), "RunInSimulationMode", typeof(bool), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationForThisManyPBXDays", typeof(int), "Pkey", typeof(System.Guid), "FKNode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX200DataTable(DataTable table) : base(table) { }
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn Is24HourClockFormatColumn => Columns["Is24HourClockFormat"];
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX2000ACDRow> {
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX2000ACD", "Pkey", typeof(System.Guid), "IsSMDRTraceEnabled", typeof(bool), "IsMDREnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "ClusterID", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), "FKNode", typeof(System.Guid), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "IsRedundencyEnabled", typeof(bool), "RedundantIP", typeof(string), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "VT100Connection", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsSMDRTraceEnabledColumn => Columns["IsSMDRTraceEnabled"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn Is24HourEnabledColumn => Columns["Is24HourEnabled"];
            public DataColumn DoCreditNonAnsOutboundCallsColumn => Columns["DoCreditNonAnsOutboundCalls"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn IsRedundencyEnabledColumn => Columns["IsRedundencyEnabled"];
            public DataColumn RedundantIPColumn => Columns["RedundantIP"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn TrafficComportSettingsColumn => Columns["TrafficComportSettings"];
            public DataColumn VT100ConnectionColumn => Columns["VT100Connection"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow NewtblEnterpriseConfig_Node_Attributes_SX2000ACDRow() => (tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000ACDRow(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000ACDRow(tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX2000ACDRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDRow { private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD; }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable {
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
            private DataColumn columnACDComportSettings;
            public DataColumn ACDComportSettingsColumn => this.columnACDComportSettings;
            private DataColumn columnClusterID;
            public DataColumn ClusterIDColumn => this.columnClusterID;
            private DataColumn columnFileAllACDStreamRedundantEvents;
            public DataColumn FileAllACDStreamRedundantEventsColumn => this.columnFileAllACDStreamRedundantEvents;
            private DataColumn columnIgnoreACDRTSeqErrorsAsRecordErrors;
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => this.columnIgnoreACDRTSeqErrorsAsRecordErrors;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnRunSimulationMiTAIIsConnected;
            public DataColumn RunSimulationMiTAIIsConnectedColumn => this.columnRunSimulationMiTAIIsConnected;
            private DataColumn columnRunSimulationForThisManyPBXDays;
            public DataColumn RunSimulationForThisManyPBXDaysColumn => this.columnRunSimulationForThisManyPBXDays;
            private DataColumn columnRunSimulationSpeedAtThisMultiplier;
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => this.columnRunSimulationSpeedAtThisMultiplier;
            private DataColumn columnRunSimulationStartTime;
            public DataColumn RunSimulationStartTimeColumn => this.columnRunSimulationStartTime;
            private DataColumn columnRunSimulationEndTime;
            public DataColumn RunSimulationEndTimeColumn => this.columnRunSimulationEndTime;
            private DataColumn columnRunInSimulationMode;
            public DataColumn RunInSimulationModeColumn => this.columnRunInSimulationMode;
            private DataColumn columnIsRedundencyEnabled;
            public DataColumn IsRedundencyEnabledColumn => this.columnIsRedundencyEnabled;
            private DataColumn columnRedundantIP;
            public DataColumn RedundantIPColumn => this.columnRedundantIP;
            private DataColumn columnCalcRingState;
            public DataColumn CalcRingStateColumn => this.columnCalcRingState;
            private DataColumn columnMiTAIPort;
            public DataColumn MiTAIPortColumn => this.columnMiTAIPort;
            private DataColumn columnMiTAIIP;
            public DataColumn MiTAIIPColumn => this.columnMiTAIIP;
            private DataColumn columnTrafficComportSettings;
            public DataColumn TrafficComportSettingsColumn => this.columnTrafficComportSettings;
            private DataColumn columnVT100Connection;
            public DataColumn VT100ConnectionColumn => this.columnVT100Connection;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable() { this.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"]; this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"]; this.columnIsMDREnabled = base.Columns["IsMDREnabled"]; this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"]; this.columnSecondsToDelayOpen = base.Columns["SecondsToDelayOpen"]; this.columnMaxMessagePerSecond = base.Columns["MaxMessagePerSecond"]; this.columnFKAutoSyncMinutes = base.Columns["FKAutoSyncMinutes"]; this.columnFKMiTAIRunTimeVersion = base.Columns["FKMiTAIRunTimeVersion"]; this.columnSMDRComportSettings = base.Columns["SMDRComportSettings"]; this.columnACDComportSettings = base.Columns["ACDComportSettings"]; this.columnClusterID = base.Columns["ClusterID"]; this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"]; this.columnIgnoreACDRTSeqErrorsAsRecordErrors = base.Columns["IgnoreACDRTSeqErrorsAsRecordErrors"]; this.columnFKNode = base.Columns["FKNode"]; this.columnRunSimulationMiTAIIsConnected = base.Columns["RunSimulationMiTAIIsConnected"]; this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"]; this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"]; this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"]; this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"]; this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"]; this.columnIsRedundencyEnabled = base.Columns["IsRedundencyEnabled"]; this.columnRedundantIP = base.Columns["RedundantIP"]; this.columnCalcRingState = base.Columns["CalcRingState"]; this.columnMiTAIPort = base.Columns["MiTAIPort"]; this.columnMiTAIIP = base.Columns["MiTAIIP"]; this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"]; this.columnVT100Connection = base.Columns["VT100Connection"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; }
            public int Count => this.Rows.Count;
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow this[int index] => (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)this.Rows[index];
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) { this.Rows.Add(row); }
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)this.Rows.Find(Pkey);
            protected override DataTable CreateInstance() => new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanging;
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChanged;
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleting;
            public event tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRowDeleted;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow { public bool IsRedundantIPNull() => this.IsNull("RedundantIP"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow { public bool IsMiTAIIPNull() => this.IsNull("MiTAIIP"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow { public bool IsClusterIDNull() => this.IsNull("ClusterID"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow : DataRow {
            internal tblEnterpriseConfig_Node_Attributes_SX2000UCDRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public bool IsRedundantIPNull() => this.IsNull("RedundantIP"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public string RedundantIP { get => (string)this["RedundantIP"]; set => this["RedundantIP"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public bool IsRedundencyEnabled { get => (bool)this["IsRedundencyEnabled"]; set => this["IsRedundencyEnabled"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public string TrafficComportSettings { get => (string)this["TrafficComportSettings"]; set => this["TrafficComportSettings"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public bool IsClusterIDNull() => this.IsNull("ClusterID"); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public string ClusterID { get => (string)this["ClusterID"]; set => this["ClusterID"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public string SMDRComportSettings { get => (string)this["SMDRComportSettings"]; set => this["SMDRComportSettings"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public int RunSimulationStartTime { get => Convert.ToInt32(this["RunSimulationStartTime"]); set => this["RunSimulationStartTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public int RunSimulationEndTime { get => Convert.ToInt32(this["RunSimulationEndTime"]); set => this["RunSimulationEndTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public int RunSimulationSpeedAtThisMultiplier { get => Convert.ToInt32(this["RunSimulationSpeedAtThisMultiplier"]); set => this["RunSimulationSpeedAtThisMultiplier"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow { public int RunSimulationForThisManyPBXDays { get => Convert.ToInt32(this["RunSimulationForThisManyPBXDays"]); set => this["RunSimulationForThisManyPBXDays"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public int RunSimulationStartTime { get => Convert.ToInt32(this["RunSimulationStartTime"]); set => this["RunSimulationStartTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public int RunSimulationEndTime { get => Convert.ToInt32(this["RunSimulationEndTime"]); set => this["RunSimulationEndTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public int RunSimulationSpeedAtThisMultiplier { get => Convert.ToInt32(this["RunSimulationSpeedAtThisMultiplier"]); set => this["RunSimulationSpeedAtThisMultiplier"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public int RunSimulationForThisManyPBXDays { get => Convert.ToInt32(this["RunSimulationForThisManyPBXDays"]); set => this["RunSimulationForThisManyPBXDays"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable {
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnIsSMDRTraceEnabled = base.Columns["IsSMDRTraceEnabled"]; this.columnIsMDREnabled = base.Columns["IsMDREnabled"]; this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"]; this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"]; this.columnSMDRComportSettings = base.Columns["SMDRComportSettings"]; this.columnClusterID = base.Columns["ClusterID"]; this.columnFKNode = base.Columns["FKNode"]; this.columnRunInSimulationMode = base.Columns["RunInSimulationMode"]; this.columnRunSimulationStartTime = base.Columns["RunSimulationStartTime"]; this.columnRunSimulationEndTime = base.Columns["RunSimulationEndTime"]; this.columnRunSimulationForThisManyPBXDays = base.Columns["RunSimulationForThisManyPBXDays"]; this.columnRunSimulationSpeedAtThisMultiplier = base.Columns["RunSimulationSpeedAtThisMultiplier"]; this.columnIsRedundencyEnabled = base.Columns["IsRedundencyEnabled"]; this.columnRedundantIP = base.Columns["RedundantIP"]; this.columnCalcRingState = base.Columns["CalcRingState"]; this.columnTrafficComportSettings = base.Columns["TrafficComportSettings"]; this.columnVT100Connection = base.Columns["VT100Connection"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(string))); base.Columns.Add(this.columnIsSMDRTraceEnabled = new DataColumn("IsSMDRTraceEnabled", typeof(string))); base.Columns.Add(this.columnIsMDREnabled = new DataColumn("IsMDREnabled", typeof(string))); base.Columns.Add(this.columnIs24HourEnabled = new DataColumn("Is24HourEnabled", typeof(string))); base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls = new DataColumn("DoCreditNonAnsOutboundCalls", typeof(string))); base.Columns.Add(this.columnSMDRComportSettings = new DataColumn("SMDRComportSettings", typeof(string))); base.Columns.Add(this.columnClusterID = new DataColumn("ClusterID", typeof(string))); base.Columns.Add(this.columnFKNode = new DataColumn("FKNode", typeof(string))); base.Columns.Add(this.columnRunInSimulationMode = new DataColumn("RunInSimulationMode", typeof(string))); base.Columns.Add(this.columnRunSimulationStartTime = new DataColumn("RunSimulationStartTime", typeof(string))); base.Columns.Add(this.columnRunSimulationEndTime = new DataColumn("RunSimulationEndTime", typeof(string))); base.Columns.Add(this.columnRunSimulationForThisManyPBXDays = new DataColumn("RunSimulationForThisManyPBXDays", typeof(string))); base.Columns.Add(this.columnRunSimulationSpeedAtThisMultiplier = new DataColumn("RunSimulationSpeedAtThisMultiplier", typeof(string))); base.Columns.Add(this.columnIsRedundencyEnabled = new DataColumn("IsRedundencyEnabled", typeof(bool))); base.Columns.Add(this.columnRedundantIP = new DataColumn("RedundantIP", typeof(string))); base.Columns.Add(this.columnCalcRingState = new DataColumn("CalcRingState", typeof(string))); base.Columns.Add(this.columnTrafficComportSettings = new DataColumn("TrafficComportSettings", typeof(string))); base.Columns.Add(this.columnVT100Connection = new DataColumn("VT100Connection", typeof(string))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(string))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(string))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(string))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(string))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow NewtblEnterpriseConfig_Node_Attributes_SX2000UCDRow() => (tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)this.NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000UCDRow(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row) { this.Rows.Add(row); }
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000UCDRow(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row) { this.Rows.Remove(row); }
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow FindByPkey(string Pkey) => (tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)this.Rows.Find(Pkey);
            protected override Type GetRowType() => typeof(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblEnterpriseConfig_Node_Attributes_SX2000UCDRow(builder);
            protected override DataTable CreateInstance() => new tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX200RTRow> {
            public tblEnterpriseConfig_Node_Attributes_SX200RTDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX200RT", "FKNode", typeof(System.Guid), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "ClusterID", typeof(string), "Is24HourClockFormat", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "SMDRComportSettings", typeof(string)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX200RTDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn TrafficComportSettingsColumn => Columns["TrafficComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn Is24HourClockFormatColumn => Columns["Is24HourClockFormat"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow NewtblEnterpriseConfig_Node_Attributes_SX200RTRow() => (tblEnterpriseConfig_Node_Attributes_SX200RTRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX200RTRow(tblEnterpriseConfig_Node_Attributes_SX200RTRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX200RTRow(tblEnterpriseConfig_Node_Attributes_SX200RTRow row) => Rows.Remove(row);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow { private tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tabletblEnterpriseConfig_Node_Attributes_SX200RT; }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow { public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow {
            internal tblEnterpriseConfig_Node_Attributes_SX200RTRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = (tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)this.Table; }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_Callator5000DataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnIsTraceEnabled;
            private DataColumn columnIs24HourEnabled;
            private DataColumn columnDoCreditNonAnsOutboundCalls;
            private DataColumn columnConnectionString;
            private DataColumn columnGatewayID;
            private DataColumn columnFileAllACDStreamRedundantEvents;
            private DataColumn columnIgnoreStreamSequenceNumberErrors;
            private DataColumn columnFKNode;
            private DataColumn columnRunSimulationForThisManyPBXDays;
            private DataColumn columnRunSimulationSpeedAtThisMultiplier;
            private DataColumn columnRunSimulationStartTime;
            private DataColumn columnRunSimulationEndTime;
            private DataColumn columnRunInSimulationMode;
            private DataColumn columnCalcRingState;
            private DataColumn columnMkbDndStartOnlyAfterCallIsOver;
            private DataColumn columnCreatedOn;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedOn;
            private DataColumn columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public tblEnterpriseConfig_Node_Attributes_Callator5000DataTable() { this.TableName = "tblEnterpriseConfig_Node_Attributes_Callator5000"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_Node_Attributes_Callator5000DataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            private tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler awh;
            private tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler awi;
            private tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler awj;
            private tblEnterpriseConfig_Node_Attributes_Callator5000RowChangeEventHandler awk;
        }
        public partial class tblEnterpriseConfig_SiteDataTable : DSYourSiteTable<tblEnterpriseConfig_SiteRow> {
            public tblEnterpriseConfig_SiteDataTable() : base("tblEnterpriseConfig_Site", "FKEnterprise", typeof(System.Guid), "Name", typeof(string), "Pkey", typeof(System.Guid), "DaysBeforeResolvingCasesWaitingForCustomerInput", typeof(int), "DaysBeforeClosingResolvedCases", typeof(int), "MaxDaysToSearchBackForReusableOpenCase", typeof(int), "FKNodeToClockAgainst", typeof(string), "FKLanguage", typeof(int), "FKSmtpServer", typeof(string), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(string), "ModifiedByClientId", typeof(string), "FKCallbackSettings", typeof(string), "FKDefaultServer", typeof(string), "VWMDefaultDestination", typeof(string), "FKTimeZone", typeof(int), "CreatedOn", typeof(System.DateTime), "IsSmartAlgorithmsEnabled", typeof(bool), "MailServer", typeof(string), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblEnterpriseConfig_SiteDataTable(DataTable table) : base(table) { }
            public DataColumn FKEnterpriseColumn => Columns["FKEnterprise"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DaysBeforeResolvingCasesWaitingForCustomerInputColumn => Columns["DaysBeforeResolvingCasesWaitingForCustomerInput"];
            public DataColumn DaysBeforeClosingResolvedCasesColumn => Columns["DaysBeforeClosingResolvedCases"];
            public DataColumn MaxDaysToSearchBackForReusableOpenCaseColumn => Columns["MaxDaysToSearchBackForReusableOpenCase"];
            public DataColumn FKNodeToClockAgainstColumn => Columns["FKNodeToClockAgainst"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
            public DataColumn FKSmtpServerColumn => Columns["FKSmtpServer"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKCallbackSettingsColumn => Columns["FKCallbackSettings"];
            public DataColumn FKDefaultServerColumn => Columns["FKDefaultServer"];
            public DataColumn VWMDefaultDestinationColumn => Columns["VWMDefaultDestination"];
            public tblEnterpriseConfig_SiteRow NewtblEnterpriseConfig_SiteRow() => (tblEnterpriseConfig_SiteRow)NewRow();
            public void AddtblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_SiteRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_SiteRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_SiteRow { public int FKLanguage { get => (int)this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public System.Guid FKEnterprise { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.NameColumn); }
        public partial class tblEnterpriseConfig_SiteRow { public string Name { get => (string)this[this.tabletblEnterpriseConfig_Site.NameColumn]; set => this[this.tabletblEnterpriseConfig_Site.NameColumn] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site; }
        public partial class tblEnterpriseConfig_SiteRow {
            internal tblEnterpriseConfig_SiteRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Site = (tblEnterpriseConfig_SiteDataTable)this.Table; }
        }
        public partial class tblEnterpriseConfig_Site_PriorityDataTable : DSYourSiteTable<tblEnterpriseConfig_Site_PriorityRow> {
            public tblEnterpriseConfig_Site_PriorityDataTable() : base("tblEnterpriseConfig_Site_Priority", "FKSite", typeof(System.Guid), "Priority1MediaType", typeof(int), "Priority2MediaType", typeof(int), "Priority3MediaType", typeof(int), "Priority4MediaType", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblEnterpriseConfig_Site_PriorityDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn Priority1MediaTypeColumn => Columns["Priority1MediaType"];
            public DataColumn Priority2MediaTypeColumn => Columns["Priority2MediaType"];
            public DataColumn Priority3MediaTypeColumn => Columns["Priority3MediaType"];
            public DataColumn Priority4MediaTypeColumn => Columns["Priority4MediaType"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public tblEnterpriseConfig_Site_PriorityRow NewtblEnterpriseConfig_Site_PriorityRow() => (tblEnterpriseConfig_Site_PriorityRow)NewRow();
            public void AddtblEnterpriseConfig_Site_PriorityRow(tblEnterpriseConfig_Site_PriorityRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Site_PriorityRow(tblEnterpriseConfig_Site_PriorityRow row) => Rows.Remove(row);
        }
        public partial class tblEnterpriseConfig_Site_SpeechRow : DataRow {
            internal tblEnterpriseConfig_Site_SpeechRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Site_SpeechDataTable : DSYourSiteTable<tblEnterpriseConfig_Site_SpeechRow> {
            public tblEnterpriseConfig_Site_SpeechDataTable() : base("tblEnterpriseConfig_Site_Speech") { }
            internal tblEnterpriseConfig_Site_SpeechDataTable(DataTable table) : base(table) { }
        }
        public partial class tblEnterpriseConfig_Site_TTSVoiceRow : DataRow {
            internal tblEnterpriseConfig_Site_TTSVoiceRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Site_TTSVoiceDataTable : DSYourSiteTable<tblEnterpriseConfig_Site_TTSVoiceRow> {
            public tblEnterpriseConfig_Site_TTSVoiceDataTable() : base("tblEnterpriseConfig_Site_TTSVoice") { }
            internal tblEnterpriseConfig_Site_TTSVoiceDataTable(DataTable table) : base(table) { }
        }
        public partial class tblLookup_AuditCallsDataTable : DSYourSiteTable<tblLookup_AuditCallsRow> {
            public tblLookup_AuditCallsDataTable() : base("tblLookup_AuditCalls", "PKey", typeof(int), "Description", typeof(string), "ValueSeconds", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblLookup_AuditCallsDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn ValueSecondsColumn => Columns["ValueSeconds"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblLookup_AuditCallsRow NewtblLookup_AuditCallsRow() => (tblLookup_AuditCallsRow)NewRow();
            public void AddtblLookup_AuditCallsRow(tblLookup_AuditCallsRow row) => Rows.Add(row);
            public void RemovetblLookup_AuditCallsRow(tblLookup_AuditCallsRow row) => Rows.Remove(row);
        }
        public partial class tblLookup_CountryDataTable : DSYourSiteTable<tblLookup_CountryRow> {
            public tblLookup_CountryDataTable() : base("tblLookup_Country", "PKey", typeof(int), "Name", typeof(string), "Code", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblLookup_CountryDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CodeColumn => Columns["Code"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblLookup_CountryRow NewtblLookup_CountryRow() => (tblLookup_CountryRow)NewRow();
            public void AddtblLookup_CountryRow(tblLookup_CountryRow row) => Rows.Add(row);
            public void RemovetblLookup_CountryRow(tblLookup_CountryRow row) => Rows.Remove(row);
        }
        public partial class tblLookup_NodeTypeDataTable : DSYourSiteTable<tblLookup_NodeTypeRow> {
            public tblLookup_NodeTypeDataTable() : base("tblLookup_NodeType", "PKey", typeof(int), "Name", typeof(string), "FKNodeFamily", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblLookup_NodeTypeDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKNodeFamilyColumn => Columns["FKNodeFamily"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblLookup_NodeTypeRow NewtblLookup_NodeTypeRow() => (tblLookup_NodeTypeRow)NewRow();
            public void AddtblLookup_NodeTypeRow(tblLookup_NodeTypeRow row) => Rows.Add(row);
            public void RemovetblLookup_NodeTypeRow(tblLookup_NodeTypeRow row) => Rows.Remove(row);
            public tblLookup_NodeTypeRow FindByPKey(int PKey) => (tblLookup_NodeTypeRow)Rows.Find(PKey);
        }
        public partial class tblLookup_TimeIntervalDataTable : DSYourSiteTable<tblLookup_TimeIntervalRow> {
            public tblLookup_TimeIntervalDataTable() : base("tblLookup_TimeInterval", "PKey", typeof(int), "StartTime", typeof(string), "EndTime", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblLookup_TimeIntervalDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn StartTimeColumn => Columns["StartTime"];
            public DataColumn EndTimeColumn => Columns["EndTime"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblLookup_TimeIntervalRow NewtblLookup_TimeIntervalRow() => (tblLookup_TimeIntervalRow)NewRow();
            public void AddtblLookup_TimeIntervalRow(tblLookup_TimeIntervalRow row) => Rows.Add(row);
            public void RemovetblLookup_TimeIntervalRow(tblLookup_TimeIntervalRow row) => Rows.Remove(row);
        }
        public partial class tblSmtpServersDataTable : DSYourSiteTable<tblSmtpServersRow> {
            public tblSmtpServersDataTable() : base("tblSmtpServers", "Pkey", typeof(System.Guid), "SmtpServerName", typeof(string), "SmtpPort", typeof(int), "EnableSSL", typeof(bool), "Username", typeof(string), "Password", typeof(string), "FromEmailAddress", typeof(string), "IsDefault", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsSMTPAutheticationRequired", typeof(bool), "FromName", typeof(string), "Domain", typeof(string)) { }
            internal tblSmtpServersDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn SmtpServerNameColumn => Columns["SmtpServerName"];
            public DataColumn SmtpPortColumn => Columns["SmtpPort"];
            public DataColumn EnableSSLColumn => Columns["EnableSSL"];
            public DataColumn UsernameColumn => Columns["Username"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn FromEmailAddressColumn => Columns["FromEmailAddress"];
            public DataColumn IsDefaultColumn => Columns["IsDefault"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsSMTPAutheticationRequiredColumn => Columns["IsSMTPAutheticationRequired"];
            public DataColumn FromNameColumn => Columns["FromName"];
            public DataColumn DomainColumn => Columns["Domain"];
            public tblSmtpServersRow NewtblSmtpServersRow() => (tblSmtpServersRow)NewRow();
            public void AddtblSmtpServersRow(tblSmtpServersRow row) => Rows.Add(row);
            public void RemovetblSmtpServersRow(tblSmtpServersRow row) => Rows.Remove(row);
            public tblSmtpServersRow FindByPkey(System.Guid Pkey) => (tblSmtpServersRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AccountCodeGroupDataTable : DSYourSiteTable<tblConfig_AccountCodeGroupRow> {
            public tblConfig_AccountCodeGroupDataTable() : base("tblConfig_AccountCodeGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AccountCodeGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_AccountCodeGroupRow NewtblConfig_AccountCodeGroupRow() => (tblConfig_AccountCodeGroupRow)NewRow();
            public void AddtblConfig_AccountCodeGroupRow(tblConfig_AccountCodeGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_AccountCodeGroupRow(tblConfig_AccountCodeGroupRow row) => Rows.Remove(row);
            public tblConfig_AccountCodeGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_AccountCodeGroupRow)Rows.Find(Pkey);
        }
        public delegate void tblConfig_AccountCodeGroupRowChangeEventHandler(object sender, tblConfig_AccountCodeGroupRowChangeEvent e);
        public partial class tblConfig_AccountCodeGroupMembersDataTable : DSYourSiteTable<tblConfig_AccountCodeGroupMembersRow> {
            public tblConfig_AccountCodeGroupMembersDataTable() : base("tblConfig_AccountCodeGroupMembers", "FKAccountCode", typeof(System.Guid), "FKAccountCodeGroup", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AccountCodeGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
            public DataColumn FKAccountCodeGroupColumn => Columns["FKAccountCodeGroup"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_AccountCodeGroupMembersRow NewtblConfig_AccountCodeGroupMembersRow() => (tblConfig_AccountCodeGroupMembersRow)NewRow();
            public void AddtblConfig_AccountCodeGroupMembersRow(tblConfig_AccountCodeGroupMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_AccountCodeGroupMembersRow(tblConfig_AccountCodeGroupMembersRow row) => Rows.Remove(row);
        }
        public delegate void tblConfig_AccountCodeGroupMembersRowChangeEventHandler(object sender, tblConfig_AccountCodeGroupMembersRowChangeEvent e);
        public partial class tblConfig_ContactRow : DataRow {
            internal tblConfig_ContactRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_ContactDataTable : DSYourSiteTable<tblConfig_ContactRow> {
            public tblConfig_ContactDataTable() : base("tblConfig_Contact") { }
            internal tblConfig_ContactDataTable(DataTable table) : base(table) { }
        }
        public delegate void tblConfig_ContactRowChangeEventHandler(object sender, tblConfig_ContactRowChangeEvent e);
        public partial class tblConfig_ContactGroupMembersRow : DataRow {
            internal tblConfig_ContactGroupMembersRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_ContactGroupMembersDataTable : DSYourSiteTable<tblConfig_ContactGroupMembersRow> {
            public tblConfig_ContactGroupMembersDataTable() : base("tblConfig_ContactGroupMembers") { }
            internal tblConfig_ContactGroupMembersDataTable(DataTable table) : base(table) { }
        }
        public delegate void tblConfig_ContactGroupMembersRowChangeEventHandler(object sender, tblConfig_ContactGroupMembersRowChangeEvent e);
        public partial class tblConfig_ContactGroupDataTable {
            private DataColumn columnDescription;
            public DataColumn DescriptionColumn => this.columnDescription;
            private DataColumn columnFKSite;
            public DataColumn FKSiteColumn => this.columnFKSite;
            private DataColumn columnFKUser;
            public DataColumn FKUserColumn => this.columnFKUser;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnComment;
            public DataColumn CommentColumn => this.columnComment;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnHCI_CTI_TAPI_Call_Control_Allowed;
            public DataColumn HCI_CTI_TAPI_Call_Control_AllowedColumn => this.columnHCI_CTI_TAPI_Call_Control_Allowed;
            private DataColumn columnHCI_CTI_TAPI_Monitor_Allowed;
            public DataColumn HCI_CTI_TAPI_Monitor_AllowedColumn => this.columnHCI_CTI_TAPI_Monitor_Allowed;
            private DataColumn columnSMDRExternal;
            public DataColumn SMDRExternalColumn => this.columnSMDRExternal;
            private DataColumn columnSMDRInternal;
            public DataColumn SMDRInternalColumn => this.columnSMDRInternal;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnSinglePresenceControl;
            public DataColumn SinglePresenceControlColumn => this.columnSinglePresenceControl;
            private DataColumn columnThirdPartyPresenceControl;
            public DataColumn ThirdPartyPresenceControlColumn => this.columnThirdPartyPresenceControl;
            private DataColumn columnNoPresenceControl;
            public DataColumn NoPresenceControlColumn => this.columnNoPresenceControl;
            private DataColumn columnCallForwardDelaySeconds;
            public DataColumn CallForwardDelaySecondsColumn => this.columnCallForwardDelaySeconds;
            private DataColumn columnCallForwardNoAnswerTimerSeconds;
            public DataColumn CallForwardNoAnswerTimerSecondsColumn => this.columnCallForwardNoAnswerTimerSeconds;
            private DataColumn columnMessageWaiting;
            public DataColumn MessageWaitingColumn => this.columnMessageWaiting;
            private DataColumn columnMessageWaitingAudibleToneNotification;
            public DataColumn MessageWaitingAudibleToneNotificationColumn => this.columnMessageWaitingAudibleToneNotification;
            private DataColumn columnDoNotDisbturb;
            public DataColumn DoNotDisbturbColumn => this.columnDoNotDisbturb;
            private DataColumn columnDoNotDisbturbPermanent;
            public DataColumn DoNotDisbturbPermanentColumn => this.columnDoNotDisbturbPermanent;
            private DataColumn columnPublicNetworkAccessViaDpnss;
            public DataColumn PublicNetworkAccessViaDpnssColumn => this.columnPublicNetworkAccessViaDpnss;
            private DataColumn columnSuppressSimulatedCallConnectMessageAfterIsdnProgress;
            public DataColumn SuppressSimulatedCallConnectMessageAfterIsdnProgressColumn => this.columnSuppressSimulatedCallConnectMessageAfterIsdnProgress;
            private DataColumn columnRecordedAnnouncementDevice;
            public DataColumn RecordedAnnouncementDeviceColumn => this.columnRecordedAnnouncementDevice;
            private DataColumn columnDefaultType;
            public DataColumn DefaultTypeColumn => this.columnDefaultType;
            private DataColumn columnAcceptHotDeskLogin;
            public DataColumn AcceptHotDeskLoginColumn => this.columnAcceptHotDeskLogin;
            private DataColumn columnVoiceMailPort;
            public DataColumn VoiceMailPortColumn => this.columnVoiceMailPort;
            private DataColumn columnMessageLengthTimerSeconds;
            public DataColumn MessageLengthTimerSecondsColumn => this.columnMessageLengthTimerSeconds;
            private DataColumn columnExpectedOffHookTimerSeconds;
            public DataColumn ExpectedOffHookTimerSecondsColumn => this.columnExpectedOffHookTimerSeconds;
            private DataColumn columnExternalHotDeskUserAnswerConfirmation;
            public DataColumn ExternalHotDeskUserAnswerConfirmationColumn => this.columnExternalHotDeskUserAnswerConfirmation;
            private DataColumn columnWorkTimerSeconds;
            public DataColumn WorkTimerSecondsColumn => this.columnWorkTimerSeconds;
            public tblConfig_ContactGroupDataTable() { this.TableName = "tblConfig_ContactGroup"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_ContactGroupDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
        }
        public partial class tblConfig_ContactGroupRow { public bool IsDescriptionNull() => this.IsNull(this.tabletblConfig_ContactGroup.DescriptionColumn); }
        public partial class tblConfig_ContactGroupRow { public string Description { get => (string)this[this.tabletblConfig_ContactGroup.DescriptionColumn]; set => this[this.tabletblConfig_ContactGroup.DescriptionColumn] = value; } }
        public partial class tblConfig_ContactGroupRow { private tblConfig_ContactGroupDataTable tabletblConfig_ContactGroup; }
        public partial class tblConfig_ContactGroupRow {
            internal tblConfig_ContactGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_ContactGroup = (tblConfig_ContactGroupDataTable)this.Table; }
        }
        public class tblConfig_ContactGroupRowChangeEvent : EventArgs {
            public tblConfig_ContactGroupRowChangeEvent(tblConfig_ContactGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ContactGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_ContactGroupRowChangeEventHandler(object sender, tblConfig_ContactGroupRowChangeEvent e);
        public partial class tblConfig_COSDataTable {
            private void InitClass() { base.Columns.Add(this.columnVoiceMailPort = new DataColumn("VoiceMailPort", typeof(bool))); base.Columns.Add(this.columnMessageLengthTimerSeconds = new DataColumn("MessageLengthTimerSeconds", typeof(int))); base.Columns.Add(this.columnExpectedOffHookTimerSeconds = new DataColumn("ExpectedOffHookTimerSeconds", typeof(int))); base.Columns.Add(this.columnExternalHotDeskUserAnswerConfirmation = new DataColumn("ExternalHotDeskUserAnswerConfirmation", typeof(bool))); base.Columns.Add(this.columnWorkTimerSeconds = new DataColumn("WorkTimerSeconds", typeof(int))); base.Columns.Add(this.columnComment = new DataColumn("Comment", typeof(string))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnFKNode = new DataColumn("FKNode", typeof(System.Guid))); base.Columns.Add(this.columnHCI_CTI_TAPI_Call_Control_Allowed = new DataColumn("HCI_CTI_TAPI_Call_Control_Allowed", typeof(bool))); base.Columns.Add(this.columnHCI_CTI_TAPI_Monitor_Allowed = new DataColumn("HCI_CTI_TAPI_Monitor_Allowed", typeof(bool))); base.Columns.Add(this.columnSMDRExternal = new DataColumn("SMDRExternal", typeof(bool))); base.Columns.Add(this.columnSMDRInternal = new DataColumn("SMDRInternal", typeof(bool))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnSinglePresenceControl = new DataColumn("SinglePresenceControl", typeof(bool))); base.Columns.Add(this.columnThirdPartyPresenceControl = new DataColumn("ThirdPartyPresenceControl", typeof(bool))); base.Columns.Add(this.columnNoPresenceControl = new DataColumn("NoPresenceControl", typeof(bool))); base.Columns.Add(this.columnCallForwardDelaySeconds = new DataColumn("CallForwardDelaySeconds", typeof(int))); base.Columns.Add(this.columnCallForwardNoAnswerTimerSeconds = new DataColumn("CallForwardNoAnswerTimerSeconds", typeof(int))); base.Columns.Add(this.columnMessageWaiting = new DataColumn("MessageWaiting", typeof(bool))); base.Columns.Add(this.columnMessageWaitingAudibleToneNotification = new DataColumn("MessageWaitingAudibleToneNotification", typeof(bool))); base.Columns.Add(this.columnDoNotDisbturb = new DataColumn("DoNotDisbturb", typeof(bool))); base.Columns.Add(this.columnDoNotDisbturbPermanent = new DataColumn("DoNotDisbturbPermanent", typeof(bool))); base.Columns.Add(this.columnPublicNetworkAccessViaDpnss = new DataColumn("PublicNetworkAccessViaDpnss", typeof(bool))); base.Columns.Add(this.columnSuppressSimulatedCallConnectMessageAfterIsdnProgress = new DataColumn("SuppressSimulatedCallConnectMessageAfterIsdnProgress", typeof(bool))); base.Columns.Add(this.columnRecordedAnnouncementDevice = new DataColumn("RecordedAnnouncementDevice", typeof(bool))); base.Columns.Add(this.columnDefaultType = new DataColumn("DefaultType", typeof(int))); base.Columns.Add(this.columnAcceptHotDeskLogin = new DataColumn("AcceptHotDeskLogin", typeof(bool))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_COSRow NewtblConfig_COSRow() => (tblConfig_COSRow)this.NewRow();
            public void RemovetblConfig_COSRow(tblConfig_COSRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_COSRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_COSRow(builder);
        }
        public partial class tblConfig_COSRow { private tblConfig_COSDataTable tabletblConfig_COS; }
        public partial class tblConfig_COSRow { public jaltaRen.Configuration.BusinessObjects.CosDefaultType GetDefaultType() => (jaltaRen.Configuration.BusinessObjects.CosDefaultType)this.DefaultType; }
        public partial class tblConfig_COSRow { public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_COS.CreatedOnColumn]; set => this[this.tabletblConfig_COS.CreatedOnColumn] = value; } }
        public partial class tblConfig_COSRow { public string CreatedBy { get => (string)this[this.tabletblConfig_COS.CreatedByColumn]; set => this[this.tabletblConfig_COS.CreatedByColumn] = value; } }
        public partial class tblConfig_COSRow { public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_COS.ModifiedOnColumn]; set => this[this.tabletblConfig_COS.ModifiedOnColumn] = value; } }
        public partial class tblConfig_COSRow { public string ModifiedBy { get => (string)this[this.tabletblConfig_COS.ModifiedByColumn]; set => this[this.tabletblConfig_COS.ModifiedByColumn] = value; } }
        public partial class tblConfig_COSRow { public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_COS.PkeyColumn]; set => this[this.tabletblConfig_COS.PkeyColumn] = value; } }
        public partial class tblConfig_COSRow { public string Name { get => (string)this[this.tabletblConfig_COS.NameColumn]; set => this[this.tabletblConfig_COS.NameColumn] = value; } }
        public partial class tblConfig_COSRow { public string Comment { get => (string)this[this.tabletblConfig_COS.CommentColumn]; set => this[this.tabletblConfig_COS.CommentColumn] = value; } }
        public partial class tblConfig_COSRow { public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_COS.FKNodeColumn]; set => this[this.tabletblConfig_COS.FKNodeColumn] = value; } }
        public partial class tblConfig_COSRow { public bool HCI_CTI_TAPI_Call_Control_Allowed { get => (bool)this[this.tabletblConfig_COS.HCI_CTI_TAPI_Call_Control_AllowedColumn]; set => this[this.tabletblConfig_COS.HCI_CTI_TAPI_Call_Control_AllowedColumn] = value; } }
        public partial class tblConfig_COSRow { public bool HCI_CTI_TAPI_Monitor_Allowed { get => (bool)this[this.tabletblConfig_COS.HCI_CTI_TAPI_Monitor_AllowedColumn]; set => this[this.tabletblConfig_COS.HCI_CTI_TAPI_Monitor_AllowedColumn] = value; } }
        public partial class tblConfig_COSRow { public bool SMDRExternal { get => (bool)this[this.tabletblConfig_COS.SMDRExternalColumn]; set => this[this.tabletblConfig_COS.SMDRExternalColumn] = value; } }
        public partial class tblConfig_COSRow { public bool SMDRInternal { get => (bool)this[this.tabletblConfig_COS.SMDRInternalColumn]; set => this[this.tabletblConfig_COS.SMDRInternalColumn] = value; } }
        public partial class tblConfig_COSRow { public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_COS.CreatedByClientIdColumn]; set => this[this.tabletblConfig_COS.CreatedByClientIdColumn] = value; } }
        public partial class tblConfig_COSRow { public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_COS.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_COS.ModifiedByClientIdColumn] = value; } }
        public partial class tblConfig_COSRow { public bool SinglePresenceControl { get => (bool)this[this.tabletblConfig_COS.SinglePresenceControlColumn]; set => this[this.tabletblConfig_COS.SinglePresenceControlColumn] = value; } }
        public partial class tblConfig_COSRow { public bool ThirdPartyPresenceControl { get => (bool)this[this.tabletblConfig_COS.ThirdPartyPresenceControlColumn]; set => this[this.tabletblConfig_COS.ThirdPartyPresenceControlColumn] = value; } }
        public partial class tblConfig_COSRow { public bool NoPresenceControl { get => (bool)this[this.tabletblConfig_COS.NoPresenceControlColumn]; set => this[this.tabletblConfig_COS.NoPresenceControlColumn] = value; } }
        public partial class tblConfig_COSRow { public int CallForwardDelaySeconds { get => (int)this[this.tabletblConfig_COS.CallForwardDelaySecondsColumn]; set => this[this.tabletblConfig_COS.CallForwardDelaySecondsColumn] = value; } }
        public partial class tblConfig_COSRow { public int CallForwardNoAnswerTimerSeconds { get => (int)this[this.tabletblConfig_COS.CallForwardNoAnswerTimerSecondsColumn]; set => this[this.tabletblConfig_COS.CallForwardNoAnswerTimerSecondsColumn] = value; } }
        public partial class tblConfig_COSRow { public bool MessageWaiting { get => (bool)this[this.tabletblConfig_COS.MessageWaitingColumn]; set => this[this.tabletblConfig_COS.MessageWaitingColumn] = value; } }
        public partial class tblConfig_COSRow { public bool MessageWaitingAudibleToneNotification { get => (bool)this[this.tabletblConfig_COS.MessageWaitingAudibleToneNotificationColumn]; set => this[this.tabletblConfig_COS.MessageWaitingAudibleToneNotificationColumn] = value; } }
        public partial class tblConfig_COSRow { public bool DoNotDisbturb { get => (bool)this[this.tabletblConfig_COS.DoNotDisbturbColumn]; set => this[this.tabletblConfig_COS.DoNotDisbturbColumn] = value; } }
        public partial class tblConfig_COSRow { public bool DoNotDisbturbPermanent { get => (bool)this[this.tabletblConfig_COS.DoNotDisbturbPermanentColumn]; set => this[this.tabletblConfig_COS.DoNotDisbturbPermanentColumn] = value; } }
        public partial class tblConfig_COSRow { public bool PublicNetworkAccessViaDpnss { get => (bool)this[this.tabletblConfig_COS.PublicNetworkAccessViaDpnssColumn]; set => this[this.tabletblConfig_COS.PublicNetworkAccessViaDpnssColumn] = value; } }
        public partial class tblConfig_COSRow { public bool SuppressSimulatedCallConnectMessageAfterIsdnProgress { get => (bool)this[this.tabletblConfig_COS.SuppressSimulatedCallConnectMessageAfterIsdnProgressColumn]; set => this[this.tabletblConfig_COS.SuppressSimulatedCallConnectMessageAfterIsdnProgressColumn] = value; } }
        public partial class tblConfig_COSRow { public bool RecordedAnnouncementDevice { get => (bool)this[this.tabletblConfig_COS.RecordedAnnouncementDeviceColumn]; set => this[this.tabletblConfig_COS.RecordedAnnouncementDeviceColumn] = value; } }
        public partial class tblConfig_COSRow { public int DefaultType { get => (int)this[this.tabletblConfig_COS.DefaultTypeColumn]; set => this[this.tabletblConfig_COS.DefaultTypeColumn] = value; } }
        public partial class tblConfig_COSRow { public bool AcceptHotDeskLogin { get => (bool)this[this.tabletblConfig_COS.AcceptHotDeskLoginColumn]; set => this[this.tabletblConfig_COS.AcceptHotDeskLoginColumn] = value; } }
        public partial class tblConfig_COSRow {
            internal tblConfig_COSRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_COS = (tblConfig_COSDataTable)this.Table; }
        }
        public class tblConfig_COSRowChangeEvent : EventArgs {
            public tblConfig_COSRowChangeEvent(tblConfig_COSRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_COSRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_COSRowChangeEventHandler(object sender, tblConfig_COSRowChangeEvent e);
        public partial class tblConfig_CORDataTable : DSYourSiteTable<tblConfig_CORRow> {
            public tblConfig_CORDataTable() : base("tblConfig_COR", "Pkey", typeof(System.Guid), "Name", typeof(string), "ClassRestrictionGroup", typeof(string), "FKNode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CORDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ClassRestrictionGroupColumn => Columns["ClassRestrictionGroup"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CORRow NewtblConfig_CORRow() => (tblConfig_CORRow)NewRow();
            public void AddtblConfig_CORRow(tblConfig_CORRow row) => Rows.Add(row);
            public void RemovetblConfig_CORRow(tblConfig_CORRow row) => Rows.Remove(row);
            public tblConfig_CORRow FindByPkey(System.Guid Pkey) => (tblConfig_CORRow)Rows.Find(Pkey);
        }
        public class tblConfig_CORRowChangeEvent : EventArgs {
            public tblConfig_CORRowChangeEvent(tblConfig_CORRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CORRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CORRowChangeEventHandler(object sender, tblConfig_CORRowChangeEvent e);
        public partial class tblConfig_SystemOptionsDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnACD2000_LastLogOn;
            public DataColumn ACD2000_LastLogOnColumn => this.columnACD2000_LastLogOn;
            private DataColumn columnACD_MB_Walk_Away_Codes;
            public DataColumn ACD_MB_Walk_Away_CodesColumn => this.columnACD_MB_Walk_Away_Codes;
            private DataColumn columnACD_Real_Time_Event_Feature_Level;
            public DataColumn ACD_Real_Time_Event_Feature_LevelColumn => this.columnACD_Real_Time_Event_Feature_Level;
            private DataColumn columnACD_MB_Login_Reason_Code;
            public DataColumn ACD_MB_Login_Reason_CodeColumn => this.columnACD_MB_Login_Reason_Code;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnRegistrationAccessCode;
            public DataColumn RegistrationAccessCodeColumn => this.columnRegistrationAccessCode;
            private DataColumn columnReplacementAccessCode;
            public DataColumn ReplacementAccessCodeColumn => this.columnReplacementAccessCode;
            private DataColumn columnExtendedDigitLength;
            public DataColumn ExtendedDigitLengthColumn => this.columnExtendedDigitLength;
            private DataColumn columnMcdReportTransfers;
            public DataColumn McdReportTransfersColumn => this.columnMcdReportTransfers;
            private DataColumn columnNetworkFormat;
            public DataColumn NetworkFormatColumn => this.columnNetworkFormat;
            private DataColumn columnReportAccountCodes;
            public DataColumn ReportAccountCodesColumn => this.columnReportAccountCodes;
            private DataColumn columnReportIncomingCalls;
            public DataColumn ReportIncomingCallsColumn => this.columnReportIncomingCalls;
            private DataColumn columnReportInternalCalls;
            public DataColumn ReportInternalCallsColumn => this.columnReportInternalCalls;
            private DataColumn columnReportMeterPulses;
            public DataColumn ReportMeterPulsesColumn => this.columnReportMeterPulses;
            private DataColumn columnReportOutgoingCalls;
            public DataColumn ReportOutgoingCallsColumn => this.columnReportOutgoingCalls;
            private DataColumn columnSmdrRecordTransfer;
            public DataColumn SmdrRecordTransferColumn => this.columnSmdrRecordTransfer;
            private DataColumn columnSystemIdentification;
            public DataColumn SystemIdentificationColumn => this.columnSystemIdentification;
            private DataColumn columnTimeChangeReporting;
            public DataColumn TimeChangeReportingColumn => this.columnTimeChangeReporting;
            private DataColumn columnTwentyFourHourTimeReporting;
            public DataColumn TwentyFourHourTimeReportingColumn => this.columnTwentyFourHourTimeReporting;
            private DataColumn columnNumberDeliveryReporting;
            public DataColumn NumberDeliveryReportingColumn => this.columnNumberDeliveryReporting;
            private DataColumn columnOliNodeIdFormatForIncomingTrunkCalls;
            public DataColumn OliNodeIdFormatForIncomingTrunkCallsColumn => this.columnOliNodeIdFormatForIncomingTrunkCalls;
            private DataColumn columnExtendedTimeToAnswer;
            public DataColumn ExtendedTimeToAnswerColumn => this.columnExtendedTimeToAnswer;
            private DataColumn columnStandardizedNetworkOli;
            public DataColumn StandardizedNetworkOliColumn => this.columnStandardizedNetworkOli;
            private DataColumn columnStandardizedCallIdFormat;
            public DataColumn StandardizedCallIdFormatColumn => this.columnStandardizedCallIdFormat;
            private DataColumn columnSuiteServicesReporting;
            public DataColumn SuiteServicesReportingColumn => this.columnSuiteServicesReporting;
            private DataColumn columnReportInternalUnansweredCalls;
            public DataColumn ReportInternalUnansweredCallsColumn => this.columnReportInternalUnansweredCalls;
            private DataColumn columnSmdrExtendedReportingLevel1;
            public DataColumn SmdrExtendedReportingLevel1Column => this.columnSmdrExtendedReportingLevel1;
            private DataColumn columnSmdrExtendedReportingLevel2;
            public DataColumn SmdrExtendedReportingLevel2Column => this.columnSmdrExtendedReportingLevel2;
            private DataColumn columnReportAttendantName;
            public DataColumn ReportAttendantNameColumn => this.columnReportAttendantName;
            private DataColumn columnAccountCodeReportingForInternalCalls;
            public DataColumn AccountCodeReportingForInternalCallsColumn => this.columnAccountCodeReportingForInternalCalls;
            private DataColumn columnPathReportingForInternalAcd2Calls;
            public DataColumn PathReportingForInternalAcd2CallsColumn => this.columnPathReportingForInternalAcd2Calls;
            private DataColumn columnSmdrMeterUnitPerStation;
            public DataColumn SmdrMeterUnitPerStationColumn => this.columnSmdrMeterUnitPerStation;
            public tblConfig_SystemOptionsDataTable() { this.TableName = "tblConfig_SystemOptions"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_SystemOptionsDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnACD2000_LastLogOn = base.Columns["ACD2000_LastLogOn"]; this.columnACD_MB_Walk_Away_Codes = base.Columns["ACD_MB_Walk_Away_Codes"]; this.columnACD_Real_Time_Event_Feature_Level = base.Columns["ACD_Real_Time_Event_Feature_Level"]; this.columnACD_MB_Login_Reason_Code = base.Columns["ACD_MB_Login_Reason_Code"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnFKNode = base.Columns["FKNode"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; this.columnRegistrationAccessCode = base.Columns["RegistrationAccessCode"]; this.columnReplacementAccessCode = base.Columns["ReplacementAccessCode"]; this.columnExtendedDigitLength = base.Columns["ExtendedDigitLength"]; this.columnMcdReportTransfers = base.Columns["McdReportTransfers"]; this.columnNetworkFormat = base.Columns["NetworkFormat"]; this.columnReportAccountCodes = base.Columns["ReportAccountCodes"]; this.columnReportIncomingCalls = base.Columns["ReportIncomingCalls"]; this.columnReportInternalCalls = base.Columns["ReportInternalCalls"]; this.columnReportMeterPulses = base.Columns["ReportMeterPulses"]; this.columnReportOutgoingCalls = base.Columns["ReportOutgoingCalls"]; this.columnSmdrRecordTransfer = base.Columns["SmdrRecordTransfer"]; this.columnSystemIdentification = base.Columns["SystemIdentification"]; this.columnTimeChangeReporting = base.Columns["TimeChangeReporting"]; this.columnTwentyFourHourTimeReporting = base.Columns["TwentyFourHourTimeReporting"]; this.columnNumberDeliveryReporting = base.Columns["NumberDeliveryReporting"]; this.columnOliNodeIdFormatForIncomingTrunkCalls = base.Columns["OliNodeIdFormatForIncomingTrunkCalls"]; this.columnExtendedTimeToAnswer = base.Columns["ExtendedTimeToAnswer"]; this.columnStandardizedNetworkOli = base.Columns["StandardizedNetworkOli"]; this.columnStandardizedCallIdFormat = base.Columns["StandardizedCallIdFormat"]; this.columnSuiteServicesReporting = base.Columns["SuiteServicesReporting"]; this.columnReportInternalUnansweredCalls = base.Columns["ReportInternalUnansweredCalls"]; this.columnSmdrExtendedReportingLevel1 = base.Columns["SmdrExtendedReportingLevel1"]; this.columnSmdrExtendedReportingLevel2 = base.Columns["SmdrExtendedReportingLevel2"]; this.columnReportAttendantName = base.Columns["ReportAttendantName"]; this.columnAccountCodeReportingForInternalCalls = base.Columns["AccountCodeReportingForInternalCalls"]; this.columnPathReportingForInternalAcd2Calls = base.Columns["PathReportingForInternalAcd2Calls"]; this.columnSmdrMeterUnitPerStation = base.Columns["SmdrMeterUnitPerStation"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnACD2000_LastLogOn = new DataColumn("ACD2000_LastLogOn", typeof(bool))); base.Columns.Add(this.columnACD_MB_Walk_Away_Codes = new DataColumn("ACD_MB_Walk_Away_Codes", typeof(bool))); base.Columns.Add(this.columnACD_Real_Time_Event_Feature_Level = new DataColumn("ACD_Real_Time_Event_Feature_Level", typeof(int))); base.Columns.Add(this.columnACD_MB_Login_Reason_Code = new DataColumn("ACD_MB_Login_Reason_Code", typeof(int))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnFKNode = new DataColumn("FKNode", typeof(System.Guid))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnRegistrationAccessCode = new DataColumn("RegistrationAccessCode", typeof(string))); base.Columns.Add(this.columnReplacementAccessCode = new DataColumn("ReplacementAccessCode", typeof(string))); base.Columns.Add(this.columnExtendedDigitLength = new DataColumn("ExtendedDigitLength", typeof(string))); base.Columns.Add(this.columnMcdReportTransfers = new DataColumn("McdReportTransfers", typeof(string))); base.Columns.Add(this.columnNetworkFormat = new DataColumn("NetworkFormat", typeof(string))); base.Columns.Add(this.columnReportAccountCodes = new DataColumn("ReportAccountCodes", typeof(string))); base.Columns.Add(this.columnReportIncomingCalls = new DataColumn("ReportIncomingCalls", typeof(string))); base.Columns.Add(this.columnReportInternalCalls = new DataColumn("ReportInternalCalls", typeof(string))); base.Columns.Add(this.columnReportMeterPulses = new DataColumn("ReportMeterPulses", typeof(string))); base.Columns.Add(this.columnReportOutgoingCalls = new DataColumn("ReportOutgoingCalls", typeof(string))); base.Columns.Add(this.columnSmdrRecordTransfer = new DataColumn("SmdrRecordTransfer", typeof(string))); base.Columns.Add(this.columnSystemIdentification = new DataColumn("SystemIdentification", typeof(string))); base.Columns.Add(this.columnTimeChangeReporting = new DataColumn("TimeChangeReporting", typeof(string))); base.Columns.Add(this.columnTwentyFourHourTimeReporting = new DataColumn("TwentyFourHourTimeReporting", typeof(string))); base.Columns.Add(this.columnNumberDeliveryReporting = new DataColumn("NumberDeliveryReporting", typeof(string))); base.Columns.Add(this.columnOliNodeIdFormatForIncomingTrunkCalls = new DataColumn("OliNodeIdFormatForIncomingTrunkCalls", typeof(string))); base.Columns.Add(this.columnExtendedTimeToAnswer = new DataColumn("ExtendedTimeToAnswer", typeof(string))); base.Columns.Add(this.columnStandardizedNetworkOli = new DataColumn("StandardizedNetworkOli", typeof(string))); base.Columns.Add(this.columnStandardizedCallIdFormat = new DataColumn("StandardizedCallIdFormat", typeof(string))); base.Columns.Add(this.columnSuiteServicesReporting = new DataColumn("SuiteServicesReporting", typeof(string))); base.Columns.Add(this.columnReportInternalUnansweredCalls = new DataColumn("ReportInternalUnansweredCalls", typeof(string))); base.Columns.Add(this.columnSmdrExtendedReportingLevel1 = new DataColumn("SmdrExtendedReportingLevel1", typeof(string))); base.Columns.Add(this.columnSmdrExtendedReportingLevel2 = new DataColumn("SmdrExtendedReportingLevel2", typeof(string))); base.Columns.Add(this.columnReportAttendantName = new DataColumn("ReportAttendantName", typeof(string))); base.Columns.Add(this.columnAccountCodeReportingForInternalCalls = new DataColumn("AccountCodeReportingForInternalCalls", typeof(string))); base.Columns.Add(this.columnPathReportingForInternalAcd2Calls = new DataColumn("PathReportingForInternalAcd2Calls", typeof(string))); base.Columns.Add(this.columnSmdrMeterUnitPerStation = new DataColumn("SmdrMeterUnitPerStation", typeof(string))); this.PrimaryKey = new[] { this.columnPkey }; }
            public int Count => this.Rows.Count;
            public tblConfig_SystemOptionsRow this[int index] => (tblConfig_SystemOptionsRow)this.Rows[index];
            public tblConfig_SystemOptionsRow NewtblConfig_SystemOptionsRow() => (tblConfig_SystemOptionsRow)this.NewRow();
            public void AddtblConfig_SystemOptionsRow(tblConfig_SystemOptionsRow row) { this.Rows.Add(row); }
            public void RemovetblConfig_SystemOptionsRow(tblConfig_SystemOptionsRow row) { this.Rows.Remove(row); }
            public tblConfig_SystemOptionsRow FindByPkey(System.Guid Pkey) => (tblConfig_SystemOptionsRow)this.Rows.Find(Pkey);
            protected override Type GetRowType() => typeof(tblConfig_SystemOptionsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_SystemOptionsRow(builder);
            protected override DataTable CreateInstance() => new tblConfig_SystemOptionsDataTable();
            public System.Collections.IEnumerator GetEnumerator() => this.Rows.GetEnumerator();
        }
        public class tblConfig_SystemOptionsRowChangeEvent : EventArgs {
            public tblConfig_SystemOptionsRowChangeEvent(tblConfig_SystemOptionsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_SystemOptionsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_SMDROptionsDataTable {
            private DataColumn columnTablename;
            public DataColumn TablenameColumn => this.columnTablename;
            private DataColumn columnDeletedRecordId1;
            public DataColumn DeletedRecordId1Column => this.columnDeletedRecordId1;
            private DataColumn columnDeletedRecordId2;
            public DataColumn DeletedRecordId2Column => this.columnDeletedRecordId2;
            private DataColumn columnDeletedRecordId3;
            public DataColumn DeletedRecordId3Column => this.columnDeletedRecordId3;
            private DataColumn columnDeletedRecordIdTypeInt1;
            public DataColumn DeletedRecordIdTypeInt1Column => this.columnDeletedRecordIdTypeInt1;
            private DataColumn columnDeletedRecordIdTypeInt2;
            public DataColumn DeletedRecordIdTypeInt2Column => this.columnDeletedRecordIdTypeInt2;
            private DataColumn columnDeletedRecordIdTypeInt3;
            public DataColumn DeletedRecordIdTypeInt3Column => this.columnDeletedRecordIdTypeInt3;
            private DataColumn columnDeletedOn;
            public DataColumn DeletedOnColumn => this.columnDeletedOn;
            private DataColumn columnDeletedByClientId;
            public DataColumn DeletedByClientIdColumn => this.columnDeletedByClientId;
            // The three reporting options 006's SMDR options adapter reads and writes (bits); 093's designer creates them.
            public DataColumn ExternalHotDeskUserReportingColumn => Columns["ExternalHotDeskUserReporting"];
            public DataColumn LocationInformationReportingColumn => Columns["LocationInformationReporting"];
            public DataColumn TwoBChannelTransferReportingColumn => Columns["TwoBChannelTransferReporting"];
        }
        public partial class tblConfig_SMDROptionsRow {
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblConfig_SMDROptions.FKNodeColumn]; set => this[this.tabletblConfig_SMDROptions.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblConfig_SMDROptions.FKNodeColumn);
            public bool SmdrMeterUnitPerStation { get => (bool)this[this.tabletblConfig_SMDROptions.SmdrMeterUnitPerStationColumn]; set => this[this.tabletblConfig_SMDROptions.SmdrMeterUnitPerStationColumn] = value; }
            public bool ExternalHotDeskUserReporting { get => (bool)this[this.tabletblConfig_SMDROptions.ExternalHotDeskUserReportingColumn]; set => this[this.tabletblConfig_SMDROptions.ExternalHotDeskUserReportingColumn] = value; }
            public bool LocationInformationReporting { get => (bool)this[this.tabletblConfig_SMDROptions.LocationInformationReportingColumn]; set => this[this.tabletblConfig_SMDROptions.LocationInformationReportingColumn] = value; }
            public bool TwoBChannelTransferReporting { get => (bool)this[this.tabletblConfig_SMDROptions.TwoBChannelTransferReportingColumn]; set => this[this.tabletblConfig_SMDROptions.TwoBChannelTransferReportingColumn] = value; }
            // The audit columns 093's designer creates (the first commit's AlarmTest fills them).
            public string CreatedBy { get => (string)this[this.tabletblConfig_SMDROptions.CreatedByColumn]; set => this[this.tabletblConfig_SMDROptions.CreatedByColumn] = value; }
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_SMDROptions.CreatedByClientIdColumn]; set => this[this.tabletblConfig_SMDROptions.CreatedByClientIdColumn] = value; }
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_SMDROptions.CreatedOnColumn]; set => this[this.tabletblConfig_SMDROptions.CreatedOnColumn] = value; }
            public string ModifiedBy { get => (string)this[this.tabletblConfig_SMDROptions.ModifiedByColumn]; set => this[this.tabletblConfig_SMDROptions.ModifiedByColumn] = value; }
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_SMDROptions.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_SMDROptions.ModifiedByClientIdColumn] = value; }
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_SMDROptions.ModifiedOnColumn]; set => this[this.tabletblConfig_SMDROptions.ModifiedOnColumn] = value; }
        }
        public class tblConfig_SMDROptionsRowChangeEvent : EventArgs {
            public tblConfig_SMDROptionsRowChangeEvent(tblConfig_SMDROptionsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_SMDROptionsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_DeleteTrackingDataTable {
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnTablename = new DataColumn("Tablename", typeof(string))); base.Columns.Add(this.columnDeletedRecordId1 = new DataColumn("DeletedRecordId1", typeof(System.Guid))); base.Columns.Add(this.columnDeletedRecordId2 = new DataColumn("DeletedRecordId2", typeof(System.Guid))); base.Columns.Add(this.columnDeletedRecordId3 = new DataColumn("DeletedRecordId3", typeof(System.Guid))); base.Columns.Add(this.columnDeletedRecordIdTypeInt1 = new DataColumn("DeletedRecordIdTypeInt1", typeof(int))); base.Columns.Add(this.columnDeletedRecordIdTypeInt2 = new DataColumn("DeletedRecordIdTypeInt2", typeof(int))); base.Columns.Add(this.columnDeletedRecordIdTypeInt3 = new DataColumn("DeletedRecordIdTypeInt3", typeof(int))); base.Columns.Add(this.columnDeletedOn = new DataColumn("DeletedOn", typeof(System.DateTime))); base.Columns.Add(this.columnDeletedByClientId = new DataColumn("DeletedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_DeleteTrackingRow NewtblConfig_DeleteTrackingRow() => (tblConfig_DeleteTrackingRow)this.NewRow();
            public void RemovetblConfig_DeleteTrackingRow(tblConfig_DeleteTrackingRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_DeleteTrackingRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_DeleteTrackingRow(builder);
        }
        public class tblConfig_DeleteTrackingRowChangeEvent : EventArgs {
            public tblConfig_DeleteTrackingRowChangeEvent(tblConfig_DeleteTrackingRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_DeleteTrackingRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblCCS_ScheduleDataTable : DSYourSiteTable<tblCCS_ScheduleRow> {
            public tblCCS_ScheduleDataTable() : base("tblCCS_Schedule", "FirstDayOfScheduleWeek", typeof(byte), "IsActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "ScheduleID", typeof(System.Guid), "DisplayName", typeof(string), "QueueID", typeof(System.Guid), "QueueGroupID", typeof(System.Guid)) { }
            internal tblCCS_ScheduleDataTable(DataTable table) : base(table) { }
            public DataColumn FirstDayOfScheduleWeekColumn => Columns["FirstDayOfScheduleWeek"];
            public DataColumn IsActiveColumn => Columns["IsActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn ScheduleIDColumn => Columns["ScheduleID"];
            public DataColumn DisplayNameColumn => Columns["DisplayName"];
            public DataColumn QueueIDColumn => Columns["QueueID"];
            public DataColumn QueueGroupIDColumn => Columns["QueueGroupID"];
            public tblCCS_ScheduleRow NewtblCCS_ScheduleRow() => (tblCCS_ScheduleRow)NewRow();
            public void AddtblCCS_ScheduleRow(tblCCS_ScheduleRow row) => Rows.Add(row);
            public void RemovetblCCS_ScheduleRow(tblCCS_ScheduleRow row) => Rows.Remove(row);
        }
        public class tblCCS_ScheduleRowChangeEvent : EventArgs {
            public tblCCS_ScheduleRowChangeEvent(tblCCS_ScheduleRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_ScheduleRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_ScheduleRowChangeEventHandler(object sender, tblCCS_ScheduleRowChangeEvent e);
        public partial class tblCCS_EmployeeSchedulingProfileDataTable : DSYourSiteTable<tblCCS_EmployeeSchedulingProfileRow> {
            public tblCCS_EmployeeSchedulingProfileDataTable() : base("tblCCS_EmployeeSchedulingProfile", "EmployeeID", typeof(System.Guid), "HiredDate", typeof(System.DateTime), "SchedulingPriorityNumber", typeof(int), "IsFixedCarryOverDate", typeof(bool), "FixedCarryOverDate", typeof(System.DateTime), "MinimumTimeBetweenShifts", typeof(long), "MinimumDailyWorkTime", typeof(long), "MaximumDailyWorkTime", typeof(long), "MinimumWeeklyWorkTime", typeof(long), "MaximumWeeklyWorkTime", typeof(long), "MinimumMontlyWorkTime", typeof(long), "MaximumMontlyWorkTime", typeof(long), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblCCS_EmployeeSchedulingProfileDataTable(DataTable table) : base(table) { }
            public DataColumn EmployeeIDColumn => Columns["EmployeeID"];
            public DataColumn HiredDateColumn => Columns["HiredDate"];
            public DataColumn SchedulingPriorityNumberColumn => Columns["SchedulingPriorityNumber"];
            public DataColumn IsFixedCarryOverDateColumn => Columns["IsFixedCarryOverDate"];
            public DataColumn FixedCarryOverDateColumn => Columns["FixedCarryOverDate"];
            public DataColumn MinimumTimeBetweenShiftsColumn => Columns["MinimumTimeBetweenShifts"];
            public DataColumn MinimumDailyWorkTimeColumn => Columns["MinimumDailyWorkTime"];
            public DataColumn MaximumDailyWorkTimeColumn => Columns["MaximumDailyWorkTime"];
            public DataColumn MinimumWeeklyWorkTimeColumn => Columns["MinimumWeeklyWorkTime"];
            public DataColumn MaximumWeeklyWorkTimeColumn => Columns["MaximumWeeklyWorkTime"];
            public DataColumn MinimumMontlyWorkTimeColumn => Columns["MinimumMontlyWorkTime"];
            public DataColumn MaximumMontlyWorkTimeColumn => Columns["MaximumMontlyWorkTime"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblCCS_EmployeeSchedulingProfileRow NewtblCCS_EmployeeSchedulingProfileRow() => (tblCCS_EmployeeSchedulingProfileRow)NewRow();
            public void AddtblCCS_EmployeeSchedulingProfileRow(tblCCS_EmployeeSchedulingProfileRow row) => Rows.Add(row);
            public void RemovetblCCS_EmployeeSchedulingProfileRow(tblCCS_EmployeeSchedulingProfileRow row) => Rows.Remove(row);
        }
        public class tblCCS_EmployeeSchedulingProfileRowChangeEvent : EventArgs {
            public tblCCS_EmployeeSchedulingProfileRowChangeEvent(tblCCS_EmployeeSchedulingProfileRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_EmployeeSchedulingProfileRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_EmployeeSchedulingProfileRowChangeEventHandler(object sender, tblCCS_EmployeeSchedulingProfileRowChangeEvent e);
        public partial class tblCCS_EmployeePayrollDataTable : DSYourSiteTable<tblCCS_EmployeePayrollRow> {
            public tblCCS_EmployeePayrollDataTable() : base("tblCCS_EmployeePayroll", "EmployeeID", typeof(System.Guid), "IsFullTime", typeof(bool), "PayType", typeof(byte), "PayPeriod", typeof(byte), "HourlySalary", typeof(double), "TypicalWeeklyHours", typeof(long), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblCCS_EmployeePayrollDataTable(DataTable table) : base(table) { }
            public DataColumn EmployeeIDColumn => Columns["EmployeeID"];
            public DataColumn IsFullTimeColumn => Columns["IsFullTime"];
            public DataColumn PayTypeColumn => Columns["PayType"];
            public DataColumn PayPeriodColumn => Columns["PayPeriod"];
            public DataColumn HourlySalaryColumn => Columns["HourlySalary"];
            public DataColumn TypicalWeeklyHoursColumn => Columns["TypicalWeeklyHours"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblCCS_EmployeePayrollRow NewtblCCS_EmployeePayrollRow() => (tblCCS_EmployeePayrollRow)NewRow();
            public void AddtblCCS_EmployeePayrollRow(tblCCS_EmployeePayrollRow row) => Rows.Add(row);
            public void RemovetblCCS_EmployeePayrollRow(tblCCS_EmployeePayrollRow row) => Rows.Remove(row);
        }
        public class tblCCS_EmployeePayrollRowChangeEvent : EventArgs {
            public tblCCS_EmployeePayrollRowChangeEvent(tblCCS_EmployeePayrollRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_EmployeePayrollRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_EmployeePayrollRowChangeEventHandler(object sender, tblCCS_EmployeePayrollRowChangeEvent e);
        public partial class tblCCS_ScheduleEmployeeRelationDataTable : DSYourSiteTable<tblCCS_ScheduleEmployeeRelationRow> {
            public tblCCS_ScheduleEmployeeRelationDataTable() : base("tblCCS_ScheduleEmployeeRelation", "ScheduleID", typeof(System.Guid), "EmployeeID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblCCS_ScheduleEmployeeRelationDataTable(DataTable table) : base(table) { }
            public DataColumn ScheduleIDColumn => Columns["ScheduleID"];
            public DataColumn EmployeeIDColumn => Columns["EmployeeID"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblCCS_ScheduleEmployeeRelationRow NewtblCCS_ScheduleEmployeeRelationRow() => (tblCCS_ScheduleEmployeeRelationRow)NewRow();
            public void AddtblCCS_ScheduleEmployeeRelationRow(tblCCS_ScheduleEmployeeRelationRow row) => Rows.Add(row);
            public void RemovetblCCS_ScheduleEmployeeRelationRow(tblCCS_ScheduleEmployeeRelationRow row) => Rows.Remove(row);
        }
        public class tblCCS_ScheduleEmployeeRelationRowChangeEvent : EventArgs {
            public tblCCS_ScheduleEmployeeRelationRowChangeEvent(tblCCS_ScheduleEmployeeRelationRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_ScheduleEmployeeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_ScheduleEmployeeRelationRowChangeEventHandler(object sender, tblCCS_ScheduleEmployeeRelationRowChangeEvent e);
        public partial class tblSecurity_RoleDataTable : DSYourSiteTable<tblSecurity_RoleRow> {
            public tblSecurity_RoleDataTable() : base("tblSecurity_Role", "Pkey", typeof(System.Guid), "RoleName", typeof(string), "RoleDescription", typeof(string), "Created", typeof(System.DateTime), "LastModified", typeof(System.DateTime), "AccessMask", typeof(long), "AccessMask2", typeof(int), "FKReportList", typeof(System.Guid), "FKReportDeviceList", typeof(System.Guid), "FKRealTimeGlobalProfileList", typeof(System.Guid), "FKRealTimeMonitorList", typeof(System.Guid), "FKSiteList", typeof(System.Guid), "MaxActivity", typeof(int), "FKRealTimeUserChatList", typeof(System.Guid), "FKRealTimeInteractiveDeviceList", typeof(System.Guid), "FKRealTimeDeviceList", typeof(System.Guid), "IsSystem", typeof(bool), "MayUseSoftPhone", typeof(bool), "MayUseManagementConsole", typeof(bool), "MayManageGlobalCardDesigner", typeof(bool), "FKCardDesignList", typeof(System.Guid), "MayManageLocalCardDesigner", typeof(bool), "MayAccessLifeCycleReports", typeof(bool), "MayManageEnterpriseConfig", typeof(int), "MayManageDeviceConfig", typeof(int), "RoleType", typeof(int), "FKAgentGroupPresenceDeviceList", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblSecurity_RoleDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn RoleNameColumn => Columns["RoleName"];
            public DataColumn RoleDescriptionColumn => Columns["RoleDescription"];
            public DataColumn CreatedColumn => Columns["Created"];
            public DataColumn LastModifiedColumn => Columns["LastModified"];
            public DataColumn AccessMaskColumn => Columns["AccessMask"];
            public DataColumn AccessMask2Column => Columns["AccessMask2"];
            public DataColumn FKReportListColumn => Columns["FKReportList"];
            public DataColumn FKReportDeviceListColumn => Columns["FKReportDeviceList"];
            public DataColumn FKRealTimeGlobalProfileListColumn => Columns["FKRealTimeGlobalProfileList"];
            public DataColumn FKRealTimeMonitorListColumn => Columns["FKRealTimeMonitorList"];
            public DataColumn FKSiteListColumn => Columns["FKSiteList"];
            public DataColumn MaxActivityColumn => Columns["MaxActivity"];
            public DataColumn FKRealTimeUserChatListColumn => Columns["FKRealTimeUserChatList"];
            public DataColumn FKRealTimeInteractiveDeviceListColumn => Columns["FKRealTimeInteractiveDeviceList"];
            public DataColumn FKRealTimeDeviceListColumn => Columns["FKRealTimeDeviceList"];
            public DataColumn IsSystemColumn => Columns["IsSystem"];
            public DataColumn MayUseSoftPhoneColumn => Columns["MayUseSoftPhone"];
            public DataColumn MayUseManagementConsoleColumn => Columns["MayUseManagementConsole"];
            public DataColumn MayManageGlobalCardDesignerColumn => Columns["MayManageGlobalCardDesigner"];
            public DataColumn FKCardDesignListColumn => Columns["FKCardDesignList"];
            public DataColumn MayManageLocalCardDesignerColumn => Columns["MayManageLocalCardDesigner"];
            public DataColumn MayAccessLifeCycleReportsColumn => Columns["MayAccessLifeCycleReports"];
            public DataColumn MayManageEnterpriseConfigColumn => Columns["MayManageEnterpriseConfig"];
            public DataColumn MayManageDeviceConfigColumn => Columns["MayManageDeviceConfig"];
            public DataColumn RoleTypeColumn => Columns["RoleType"];
            public DataColumn FKAgentGroupPresenceDeviceListColumn => Columns["FKAgentGroupPresenceDeviceList"];
            public tblSecurity_RoleRow NewtblSecurity_RoleRow() => (tblSecurity_RoleRow)NewRow();
            public void AddtblSecurity_RoleRow(tblSecurity_RoleRow row) => Rows.Add(row);
            public void RemovetblSecurity_RoleRow(tblSecurity_RoleRow row) => Rows.Remove(row);
            public tblSecurity_RoleRow FindByPkey(System.Guid Pkey) => (tblSecurity_RoleRow)Rows.Find(Pkey);
        }
        public class tblSecurity_RoleRowChangeEvent : EventArgs {
            public tblSecurity_RoleRowChangeEvent(tblSecurity_RoleRow row, DataRowAction action) { Row = row; Action = action; }
            public tblSecurity_RoleRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_QueueCondition_DecisionTreeDataTable : DSYourSiteTable<tblConfig_QueueCondition_DecisionTreeRow> {
            public tblConfig_QueueCondition_DecisionTreeDataTable() : base("tblConfig_QueueCondition_DecisionTree", "FKQueueCondition", typeof(System.Guid), "FKVariableToEvaluate", typeof(int), "FKOperator", typeof(int), "ValueToEvaluate", typeof(string), "DecisionTreeLogical", typeof(int), "ConditionNumber", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_QueueCondition_DecisionTreeDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueConditionColumn => Columns["FKQueueCondition"];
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
            public tblConfig_QueueCondition_DecisionTreeRow NewtblConfig_QueueCondition_DecisionTreeRow() => (tblConfig_QueueCondition_DecisionTreeRow)NewRow();
            public void AddtblConfig_QueueCondition_DecisionTreeRow(tblConfig_QueueCondition_DecisionTreeRow row) => Rows.Add(row);
            public void RemovetblConfig_QueueCondition_DecisionTreeRow(tblConfig_QueueCondition_DecisionTreeRow row) => Rows.Remove(row);
        }
        public class tblConfig_QueueCondition_DecisionTreeRowChangeEvent : EventArgs {
            public tblConfig_QueueCondition_DecisionTreeRowChangeEvent(tblConfig_QueueCondition_DecisionTreeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_QueueCondition_DecisionTreeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_Attributes_User_PreferencesDataTable : DSYourSiteTable<tblConfig_Attributes_User_PreferencesRow> {
            public tblConfig_Attributes_User_PreferencesDataTable() : base("tblConfig_Attributes_User_Preferences", "Pkey", typeof(System.Guid), "FKUser", typeof(System.Guid), "FKLanguage", typeof(int), "ItemsToList", typeof(int), "HammerEmployeeAssociation", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_User_PreferencesDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKUserColumn => Columns["FKUser"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
            public DataColumn ItemsToListColumn => Columns["ItemsToList"];
            public DataColumn HammerEmployeeAssociationColumn => Columns["HammerEmployeeAssociation"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_User_PreferencesRow NewtblConfig_Attributes_User_PreferencesRow() => (tblConfig_Attributes_User_PreferencesRow)NewRow();
            public void AddtblConfig_Attributes_User_PreferencesRow(tblConfig_Attributes_User_PreferencesRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_User_PreferencesRow(tblConfig_Attributes_User_PreferencesRow row) => Rows.Remove(row);
            public tblConfig_Attributes_User_PreferencesRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_User_PreferencesRow)Rows.Find(Pkey);
        }
        public class tblConfig_Attributes_User_PreferencesRowChangeEvent : EventArgs {
            public tblConfig_Attributes_User_PreferencesRowChangeEvent(tblConfig_Attributes_User_PreferencesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_User_PreferencesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_User_PreferencesRowChangeEventHandler(object sender, tblConfig_Attributes_User_PreferencesRowChangeEvent e);
        public partial class tblConfig_CountryDataTable : DSYourSiteTable<tblConfig_CountryRow> {
            public tblConfig_CountryDataTable() : base("tblConfig_Country", "Pkey", typeof(System.Guid), "Name", typeof(string), "CountryCode", typeof(string), "FKRegion", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_CountryDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CountryCodeColumn => Columns["CountryCode"];
            public DataColumn FKRegionColumn => Columns["FKRegion"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_CountryRow NewtblConfig_CountryRow() => (tblConfig_CountryRow)NewRow();
            public void AddtblConfig_CountryRow(tblConfig_CountryRow row) => Rows.Add(row);
            public void RemovetblConfig_CountryRow(tblConfig_CountryRow row) => Rows.Remove(row);
            public tblConfig_CountryRow FindByPkey(System.Guid Pkey) => (tblConfig_CountryRow)Rows.Find(Pkey);
        }
        public class tblConfig_CountryRowChangeEvent : EventArgs {
            public tblConfig_CountryRowChangeEvent(tblConfig_CountryRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CountryRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CountryRowChangeEventHandler(object sender, tblConfig_CountryRowChangeEvent e);
        public partial class tblConfig_CountryPrefixDataTable : DSYourSiteTable<tblConfig_CountryPrefixRow> {
            public tblConfig_CountryPrefixDataTable() : base("tblConfig_CountryPrefix", "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Pkey", typeof(int), "FKCountry", typeof(System.Guid), "Prefix", typeof(string), "IsNational", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string)) { }
            internal tblConfig_CountryPrefixDataTable(DataTable table) : base(table) { }
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKCountryColumn => Columns["FKCountry"];
            public DataColumn PrefixColumn => Columns["Prefix"];
            public DataColumn IsNationalColumn => Columns["IsNational"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public tblConfig_CountryPrefixRow NewtblConfig_CountryPrefixRow() => (tblConfig_CountryPrefixRow)NewRow();
            public void AddtblConfig_CountryPrefixRow(tblConfig_CountryPrefixRow row) => Rows.Add(row);
            public void RemovetblConfig_CountryPrefixRow(tblConfig_CountryPrefixRow row) => Rows.Remove(row);
            public tblConfig_CountryPrefixRow FindByPkey(int Pkey) => (tblConfig_CountryPrefixRow)Rows.Find(Pkey);
        }
        public class tblConfig_CountryPrefixRowChangeEvent : EventArgs {
            public tblConfig_CountryPrefixRowChangeEvent(tblConfig_CountryPrefixRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_CountryPrefixRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_CountryPrefixRowChangeEventHandler(object sender, tblConfig_CountryPrefixRowChangeEvent e);
        public partial class tblConfig_VWM_CallflowDataTable : DSYourSiteTable<tblConfig_VWM_CallflowRow> {
            public tblConfig_VWM_CallflowDataTable() : base("tblConfig_VWM_Callflow", "ModifiedBy", typeof(string), "Visible", typeof(string), "CreatedByClientId", typeof(string), "ModifiedByClientId", typeof(string), "ExistsOnDisk", typeof(string)) { }
            internal tblConfig_VWM_CallflowDataTable(DataTable table) : base(table) { }
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn VisibleColumn => Columns["Visible"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn ExistsOnDiskColumn => Columns["ExistsOnDisk"];
            public tblConfig_VWM_CallflowRow NewtblConfig_VWM_CallflowRow() => (tblConfig_VWM_CallflowRow)NewRow();
            public void AddtblConfig_VWM_CallflowRow(tblConfig_VWM_CallflowRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_CallflowRow(tblConfig_VWM_CallflowRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_VWM_CallflowRow { private tblConfig_VWM_CallflowDataTable tabletblConfig_VWM_Callflow; }
        public partial class tblConfig_VWM_CallflowRow {
            internal tblConfig_VWM_CallflowRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_VWM_Callflow = (tblConfig_VWM_CallflowDataTable)this.Table; }
        }
        public class tblConfig_VWM_CallflowRowChangeEvent : EventArgs {
            public tblConfig_VWM_CallflowRowChangeEvent(tblConfig_VWM_CallflowRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_CallflowRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_PortGroupsDataTable : DSYourSiteTable<tblConfig_VWM_PortGroupsRow> {
            public tblConfig_VWM_PortGroupsDataTable() : base("tblConfig_VWM_PortGroups", "Pkey", typeof(System.Guid), "Name", typeof(string), "PortGroupType", typeof(int), "FKCallFlow", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "PortGroupState", typeof(byte), "Reporting", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_VWM_PortGroupsDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PortGroupTypeColumn => Columns["PortGroupType"];
            public DataColumn FKCallFlowColumn => Columns["FKCallFlow"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn PortGroupStateColumn => Columns["PortGroupState"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_VWM_PortGroupsRow NewtblConfig_VWM_PortGroupsRow() => (tblConfig_VWM_PortGroupsRow)NewRow();
            public void AddtblConfig_VWM_PortGroupsRow(tblConfig_VWM_PortGroupsRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_PortGroupsRow(tblConfig_VWM_PortGroupsRow row) => Rows.Remove(row);
            public tblConfig_VWM_PortGroupsRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_PortGroupsRow)Rows.Find(Pkey);
        }
        public class tblConfig_VWM_PortGroupsRowChangeEvent : EventArgs {
            public tblConfig_VWM_PortGroupsRowChangeEvent(tblConfig_VWM_PortGroupsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_PortGroupsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_SubroutineDataTable : DSYourSiteTable<tblConfig_VWM_SubroutineRow> {
            public tblConfig_VWM_SubroutineDataTable() : base("tblConfig_VWM_Subroutine", "Pkey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "Visible", typeof(bool), "CreatedByClientId", typeof(System.Guid)) { }
            internal tblConfig_VWM_SubroutineDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn VisibleColumn => Columns["Visible"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public tblConfig_VWM_SubroutineRow NewtblConfig_VWM_SubroutineRow() => (tblConfig_VWM_SubroutineRow)NewRow();
            public void AddtblConfig_VWM_SubroutineRow(tblConfig_VWM_SubroutineRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_SubroutineRow(tblConfig_VWM_SubroutineRow row) => Rows.Remove(row);
            public tblConfig_VWM_SubroutineRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_SubroutineRow)Rows.Find(Pkey);
        }
        public class tblConfig_VWM_SubroutineRowChangeEvent : EventArgs {
            public tblConfig_VWM_SubroutineRowChangeEvent(tblConfig_VWM_SubroutineRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_SubroutineRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_PromptMembersRow : DataRow {
            internal tblConfig_VWM_PromptMembersRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_PromptMembersRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public System.Guid FKPrompt { get => (System.Guid)this["FKPrompt"]; set => this["FKPrompt"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public string ValueMember { get => (string)this["ValueMember"]; set => this["ValueMember"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public int LanguageType { get => (int)this["LanguageType"]; set => this["LanguageType"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public int PromptType { get => (int)this["PromptType"]; set => this["PromptType"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public int Priority { get => (int)this["Priority"]; set => this["Priority"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public System.Guid CreatedByClientId { get => (System.Guid)this["CreatedByClientId"]; set => this["CreatedByClientId"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public System.Guid ModifiedByClientId { get => (System.Guid)this["ModifiedByClientId"]; set => this["ModifiedByClientId"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public string CreatedBy { get => (string)this["CreatedBy"]; set => this["CreatedBy"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public string ModifiedBy { get => (string)this["ModifiedBy"]; set => this["ModifiedBy"] = value; } }
        public partial class tblConfig_VWM_PromptMembersRow { public bool ExistsOnDisk { get => (bool)this["ExistsOnDisk"]; set => this["ExistsOnDisk"] = value; } }
        public partial class tblConfig_VWM_PromptMembersDataTable : DSYourSiteTable<tblConfig_VWM_PromptMembersRow> {
            public tblConfig_VWM_PromptMembersDataTable() : base("tblConfig_VWM_PromptMembers", "Pkey", typeof(System.Guid), "FKPrompt", typeof(System.Guid), "Name", typeof(string), "ValueMember", typeof(string), "LanguageType", typeof(int), "PromptType", typeof(int), "Priority", typeof(int), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedBy", typeof(string), "ExistsOnDisk", typeof(bool)) { }
            internal tblConfig_VWM_PromptMembersDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKPromptColumn => Columns["FKPrompt"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ValueMemberColumn => Columns["ValueMember"];
            public DataColumn LanguageTypeColumn => Columns["LanguageType"];
            public DataColumn PromptTypeColumn => Columns["PromptType"];
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn ExistsOnDiskColumn => Columns["ExistsOnDisk"];
            public tblConfig_VWM_PromptMembersRow NewtblConfig_VWM_PromptMembersRow() => (tblConfig_VWM_PromptMembersRow)NewRow();
            public void AddtblConfig_VWM_PromptMembersRow(tblConfig_VWM_PromptMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_PromptMembersRow(tblConfig_VWM_PromptMembersRow row) => Rows.Remove(row);
            public tblConfig_VWM_PromptMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_PromptMembersRow)Rows.Find(Pkey);
        }
        public class tblConfig_VWM_PromptMembersRowChangeEvent : EventArgs {
            public tblConfig_VWM_PromptMembersRowChangeEvent(tblConfig_VWM_PromptMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_PromptMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_PromptsRow : DataRow {
            internal tblConfig_VWM_PromptsRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_PromptsRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public string Description { get => (string)this["Description"]; set => this["Description"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public string Category { get => (string)this["Category"]; set => this["Category"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public int Delay { get => (int)this["Delay"]; set => this["Delay"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public string CreatedBy { get => (string)this["CreatedBy"]; set => this["CreatedBy"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public string ModifiedBy { get => (string)this["ModifiedBy"]; set => this["ModifiedBy"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.Guid CreatedByClientId { get => (System.Guid)this["CreatedByClientId"]; set => this["CreatedByClientId"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.Guid ModifiedByClientId { get => (System.Guid)this["ModifiedByClientId"]; set => this["ModifiedByClientId"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public bool IsSystem { get => (bool)this["IsSystem"]; set => this["IsSystem"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.Guid FKSite { get => (System.Guid)this["FKSite"]; set => this["FKSite"] = value; } }
        public partial class tblConfig_VWM_PromptsRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_VWM_PromptsDataTable : DSYourSiteTable<tblConfig_VWM_PromptsRow> {
            public tblConfig_VWM_PromptsDataTable() : base("tblConfig_VWM_Prompts", "Pkey", typeof(System.Guid), "Name", typeof(string), "Description", typeof(string), "Category", typeof(string), "Delay", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsSystem", typeof(bool), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_VWM_PromptsDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn CategoryColumn => Columns["Category"];
            public DataColumn DelayColumn => Columns["Delay"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsSystemColumn => Columns["IsSystem"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_VWM_PromptsRow NewtblConfig_VWM_PromptsRow() => (tblConfig_VWM_PromptsRow)NewRow();
            public void AddtblConfig_VWM_PromptsRow(tblConfig_VWM_PromptsRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_PromptsRow(tblConfig_VWM_PromptsRow row) => Rows.Remove(row);
            public tblConfig_VWM_PromptsRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_PromptsRow)Rows.Find(Pkey);
        }
        public class tblConfig_VWM_PromptsRowChangeEvent : EventArgs {
            public tblConfig_VWM_PromptsRowChangeEvent(tblConfig_VWM_PromptsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_PromptsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_Rules_RoutingRulesRow : DataRow {
            internal tblConfig_VWM_Rules_RoutingRulesRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_Rules_RoutingRulesDataTable : DSYourSiteTable<tblConfig_VWM_Rules_RoutingRulesRow> {
            public tblConfig_VWM_Rules_RoutingRulesDataTable() : base("tblConfig_VWM_Rules_RoutingRules") { }
            internal tblConfig_VWM_Rules_RoutingRulesDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_VWM_Rules_RoutingRulesRowChangeEvent : EventArgs {
            public tblConfig_VWM_Rules_RoutingRulesRowChangeEvent(tblConfig_VWM_Rules_RoutingRulesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_Rules_RoutingRulesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_RulesDataTable : DSYourSiteTable<tblConfig_VWM_RulesRow> {
            public tblConfig_VWM_RulesDataTable() : base("tblConfig_VWM_Rules", "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Type", typeof(int), "Groupings", typeof(string), "CreatedBy", typeof(string)) { }
            internal tblConfig_VWM_RulesDataTable(DataTable table) : base(table) { }
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn TypeColumn => Columns["Type"];
            public DataColumn GroupingsColumn => Columns["Groupings"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public tblConfig_VWM_RulesRow NewtblConfig_VWM_RulesRow() => (tblConfig_VWM_RulesRow)NewRow();
            public void AddtblConfig_VWM_RulesRow(tblConfig_VWM_RulesRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_RulesRow(tblConfig_VWM_RulesRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_VWM_RulesRow { private tblConfig_VWM_RulesDataTable tabletblConfig_VWM_Rules; }
        public partial class tblConfig_VWM_RulesRow {
            internal tblConfig_VWM_RulesRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_VWM_Rules = (tblConfig_VWM_RulesDataTable)this.Table; }
        }
        public class tblConfig_VWM_RulesRowChangeEvent : EventArgs {
            public tblConfig_VWM_RulesRowChangeEvent(tblConfig_VWM_RulesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_RulesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_Rules_VariablesDataTable : DSYourSiteTable<tblConfig_VWM_Rules_VariablesRow> {
            public tblConfig_VWM_Rules_VariablesDataTable() : base("tblConfig_VWM_Rules_Variables", "PKey", typeof(System.Guid), "FKRule", typeof(System.Guid), "FKCallVariable", typeof(System.Guid), "Action", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_VWM_Rules_VariablesDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn FKRuleColumn => Columns["FKRule"];
            public DataColumn FKCallVariableColumn => Columns["FKCallVariable"];
            public DataColumn ActionColumn => Columns["Action"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_VWM_Rules_VariablesRow NewtblConfig_VWM_Rules_VariablesRow() => (tblConfig_VWM_Rules_VariablesRow)NewRow();
            public void AddtblConfig_VWM_Rules_VariablesRow(tblConfig_VWM_Rules_VariablesRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_Rules_VariablesRow(tblConfig_VWM_Rules_VariablesRow row) => Rows.Remove(row);
        }
        public class tblConfig_VWM_Rules_VariablesRowChangeEvent : EventArgs {
            public tblConfig_VWM_Rules_VariablesRowChangeEvent(tblConfig_VWM_Rules_VariablesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_Rules_VariablesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_VariablesDataTable : DSYourSiteTable<tblConfig_VWM_VariablesRow> {
            public tblConfig_VWM_VariablesDataTable() : base("tblConfig_VWM_Variables", "Pkey", typeof(System.Guid), "Name", typeof(string), "Category", typeof(string), "Description", typeof(string), "VariableType", typeof(short), "DeviceType", typeof(short), "IsReadOnly", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_VWM_VariablesDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CategoryColumn => Columns["Category"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn VariableTypeColumn => Columns["VariableType"];
            public DataColumn DeviceTypeColumn => Columns["DeviceType"];
            public DataColumn IsReadOnlyColumn => Columns["IsReadOnly"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_VWM_VariablesRow NewtblConfig_VWM_VariablesRow() => (tblConfig_VWM_VariablesRow)NewRow();
            public void AddtblConfig_VWM_VariablesRow(tblConfig_VWM_VariablesRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_VariablesRow(tblConfig_VWM_VariablesRow row) => Rows.Remove(row);
            public tblConfig_VWM_VariablesRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_VariablesRow)Rows.Find(Pkey);
        }
        public class tblConfig_VWM_VariablesRowChangeEvent : EventArgs {
            public tblConfig_VWM_VariablesRowChangeEvent(tblConfig_VWM_VariablesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_VariablesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_PlayListDataTable : DSYourSiteTable<tblConfig_PlayListRow> {
            public tblConfig_PlayListDataTable() : base("tblConfig_PlayList", "Pkey", typeof(System.Guid), "Name", typeof(string), "Description", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_PlayListDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_PlayListRow NewtblConfig_PlayListRow() => (tblConfig_PlayListRow)NewRow();
            public void AddtblConfig_PlayListRow(tblConfig_PlayListRow row) => Rows.Add(row);
            public void RemovetblConfig_PlayListRow(tblConfig_PlayListRow row) => Rows.Remove(row);
            public tblConfig_PlayListRow FindByPkey(System.Guid Pkey) => (tblConfig_PlayListRow)Rows.Find(Pkey);
        }
        public class tblConfig_PlayListRowChangeEvent : EventArgs {
            public tblConfig_PlayListRowChangeEvent(tblConfig_PlayListRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_PlayListRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_PlayListComputerMembersDataTable : DSYourSiteTable<tblConfig_PlayListComputerMembersRow> {
            public tblConfig_PlayListComputerMembersDataTable() : base("tblConfig_PlayListComputerMembers", "Pkey", typeof(System.Guid), "FKPlayList", typeof(System.Guid), "FKComputer", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_PlayListComputerMembersDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKPlayListColumn => Columns["FKPlayList"];
            public DataColumn FKComputerColumn => Columns["FKComputer"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_PlayListComputerMembersRow NewtblConfig_PlayListComputerMembersRow() => (tblConfig_PlayListComputerMembersRow)NewRow();
            public void AddtblConfig_PlayListComputerMembersRow(tblConfig_PlayListComputerMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_PlayListComputerMembersRow(tblConfig_PlayListComputerMembersRow row) => Rows.Remove(row);
            public tblConfig_PlayListComputerMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_PlayListComputerMembersRow)Rows.Find(Pkey);
        }
        public class tblConfig_PlayListComputerMembersRowChangeEvent : EventArgs {
            public tblConfig_PlayListComputerMembersRowChangeEvent(tblConfig_PlayListComputerMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_PlayListComputerMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_PlayListQueueMembersDataTable : DSYourSiteTable<tblConfig_PlayListQueueMembersRow> {
            public tblConfig_PlayListQueueMembersDataTable() : base("tblConfig_PlayListQueueMembers", "Pkey", typeof(System.Guid), "FKPlayList", typeof(System.Guid), "FKQueue", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_PlayListQueueMembersDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKPlayListColumn => Columns["FKPlayList"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_PlayListQueueMembersRow NewtblConfig_PlayListQueueMembersRow() => (tblConfig_PlayListQueueMembersRow)NewRow();
            public void AddtblConfig_PlayListQueueMembersRow(tblConfig_PlayListQueueMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_PlayListQueueMembersRow(tblConfig_PlayListQueueMembersRow row) => Rows.Remove(row);
            public tblConfig_PlayListQueueMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_PlayListQueueMembersRow)Rows.Find(Pkey);
        }
        public class tblConfig_PlayListQueueMembersRowChangeEvent : EventArgs {
            public tblConfig_PlayListQueueMembersRowChangeEvent(tblConfig_PlayListQueueMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_PlayListQueueMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_PlayListSongMembersDataTable : DSYourSiteTable<tblConfig_PlayListSongMembersRow> {
            public tblConfig_PlayListSongMembersDataTable() : base("tblConfig_PlayListSongMembers", "Pkey", typeof(System.Guid), "FKSong", typeof(System.Guid), "FKPlayList", typeof(System.Guid), "FKPrompt", typeof(System.Guid), "PlayOrder", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_PlayListSongMembersDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKSongColumn => Columns["FKSong"];
            public DataColumn FKPlayListColumn => Columns["FKPlayList"];
            public DataColumn FKPromptColumn => Columns["FKPrompt"];
            public DataColumn PlayOrderColumn => Columns["PlayOrder"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_PlayListSongMembersRow NewtblConfig_PlayListSongMembersRow() => (tblConfig_PlayListSongMembersRow)NewRow();
            public void AddtblConfig_PlayListSongMembersRow(tblConfig_PlayListSongMembersRow row) => Rows.Add(row);
            public void RemovetblConfig_PlayListSongMembersRow(tblConfig_PlayListSongMembersRow row) => Rows.Remove(row);
            public tblConfig_PlayListSongMembersRow FindByPkey(System.Guid Pkey) => (tblConfig_PlayListSongMembersRow)Rows.Find(Pkey);
        }
        public class tblConfig_PlayListSongMembersRowChangeEvent : EventArgs {
            public tblConfig_PlayListSongMembersRowChangeEvent(tblConfig_PlayListSongMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_PlayListSongMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_SongDataTable : DSYourSiteTable<tblConfig_SongRow> {
            public tblConfig_SongDataTable() : base("tblConfig_Song", "Pkey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "Length", typeof(string), "ExistsOnDisk", typeof(bool)) { }
            internal tblConfig_SongDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn LengthColumn => Columns["Length"];
            public DataColumn ExistsOnDiskColumn => Columns["ExistsOnDisk"];
            public tblConfig_SongRow NewtblConfig_SongRow() => (tblConfig_SongRow)NewRow();
            public void AddtblConfig_SongRow(tblConfig_SongRow row) => Rows.Add(row);
            public void RemovetblConfig_SongRow(tblConfig_SongRow row) => Rows.Remove(row);
            public tblConfig_SongRow FindByPkey(System.Guid Pkey) => (tblConfig_SongRow)Rows.Find(Pkey);
        }
        public class tblConfig_SongRowChangeEvent : EventArgs {
            public tblConfig_SongRowChangeEvent(tblConfig_SongRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_SongRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_HuntGroupDataTable : DSYourSiteTable<tblConfig_HuntGroupRow> {
            public tblConfig_HuntGroupDataTable() : base("tblConfig_HuntGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Mode", typeof(int), "Dialable", typeof(string), "FKCallflow", typeof(System.Guid), "FKCOS_Day", typeof(System.Guid), "FKCOS_Night", typeof(System.Guid), "Priority", typeof(int), "Type", typeof(int), "PhaseTimerRing", typeof(int), "PortState", typeof(int), "FKNode", typeof(System.Guid), "ExistsOnPBX", typeof(bool), "isActive", typeof(bool), "FKCOS", typeof(System.Guid), "FKFailover", typeof(System.Guid), "IsRealTime", typeof(bool), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_HuntGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ModeColumn => Columns["Mode"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn FKCallflowColumn => Columns["FKCallflow"];
            public DataColumn FKCOS_DayColumn => Columns["FKCOS_Day"];
            public DataColumn FKCOS_NightColumn => Columns["FKCOS_Night"];
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn TypeColumn => Columns["Type"];
            public DataColumn PhaseTimerRingColumn => Columns["PhaseTimerRing"];
            public DataColumn PortStateColumn => Columns["PortState"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn ExistsOnPBXColumn => Columns["ExistsOnPBX"];
            public DataColumn isActiveColumn => Columns["isActive"];
            public tblConfig_HuntGroupRow NewtblConfig_HuntGroupRow() => (tblConfig_HuntGroupRow)NewRow();
            public void AddtblConfig_HuntGroupRow(tblConfig_HuntGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_HuntGroupRow(tblConfig_HuntGroupRow row) => Rows.Remove(row);
            public tblConfig_HuntGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_HuntGroupRow)Rows.Find(Pkey);
            public DataColumn FKCOSColumn => Columns["FKCOS"];
            public DataColumn FKFailoverColumn => Columns["FKFailover"];
        }
        public partial class tblConfig_HuntGroupRow { public System.Guid FKCOS { get => (System.Guid)this["FKCOS"]; set => this["FKCOS"] = value; } }
        public partial class tblConfig_HuntGroupRow { public System.Guid FKFailover { get => (System.Guid)this["FKFailover"]; set => this["FKFailover"] = value; } }
        public partial class tblConfig_HuntGroupRow { public bool IsRealTime { get => (bool)this["IsRealTime"]; set => this["IsRealTime"] = value; } }
        public class tblConfig_HuntGroupRowChangeEvent : EventArgs {
            public tblConfig_HuntGroupRowChangeEvent(tblConfig_HuntGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_HuntGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_HuntGroupMembersRow : DataRow {
            internal tblConfig_HuntGroupMembersRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_HuntGroupMembersRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_HuntGroupMembersRow { public System.Guid FKHuntGroup { get => (System.Guid)this["FKHuntGroup"]; set => this["FKHuntGroup"] = value; } }
        public partial class tblConfig_HuntGroupMembersRow { public System.Guid FKExtension { get => (System.Guid)this["FKExtension"]; set => this["FKExtension"] = value; } }
        public partial class tblConfig_HuntGroupMembersRow { public int Priority { get => (int)this["Priority"]; set => this["Priority"] = value; } }
        public partial class tblConfig_HuntGroupMembersRow { public tblConfig_ExtensionRow tblConfig_ExtensionRow { get => ((DSYourSite)this.Table.DataSet).tblConfig_Extension.FindByPkey((Guid)this["FKExtension"]); set => this["FKExtension"] = value.Pkey; } }
        public partial class tblConfig_HuntGroupMembersRow { public tblConfig_HuntGroupRow tblConfig_HuntGroupRow { get => ((DSYourSite)this.Table.DataSet).tblConfig_HuntGroup.FindByPkey((Guid)this["FKHuntGroup"]); set => this["FKHuntGroup"] = value.Pkey; } }
        public partial class tblConfig_HuntGroupRow { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey((Guid)this["FKNode"]); set => this["FKNode"] = value.Pkey; } }
        public partial class tblConfig_HuntGroupRow { public tblConfig_HuntGroupMembersRow[] GettblConfig_HuntGroupMembersRows() => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<tblConfig_HuntGroupMembersRow>(((DSYourSite)this.Table.DataSet).tblConfig_HuntGroupMembers.Rows), m => (Guid)m["FKHuntGroup"] == (Guid)this["Pkey"])); }
        public partial class tblConfig_HuntGroupMembersDataTable : DSYourSiteTable<tblConfig_HuntGroupMembersRow> {
            public tblConfig_HuntGroupMembersDataTable() : base("tblConfig_HuntGroupMembers", "Pkey", typeof(System.Guid), "FKHuntGroup", typeof(System.Guid), "FKExtension", typeof(System.Guid), "Priority", typeof(int)) { }
            internal tblConfig_HuntGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn FKHuntGroupColumn => Columns["FKHuntGroup"];
        }
        public class tblConfig_HuntGroupMembersRowChangeEvent : EventArgs {
            public tblConfig_HuntGroupMembersRowChangeEvent(tblConfig_HuntGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_HuntGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblCCS_HolidayRow : DataRow {
            internal tblCCS_HolidayRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblCCS_HolidayDataTable : DSYourSiteTable<tblCCS_HolidayRow> {
            public tblCCS_HolidayDataTable() : base("tblCCS_Holiday") { }
            internal tblCCS_HolidayDataTable(DataTable table) : base(table) { }
        }
        public class tblCCS_HolidayRowChangeEvent : EventArgs {
            public tblCCS_HolidayRowChangeEvent(tblCCS_HolidayRow row, DataRowAction action) { Row = row; Action = action; }
            public tblCCS_HolidayRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblCCS_HolidayRowChangeEventHandler(object sender, tblCCS_HolidayRowChangeEvent e);
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow : DataRow {
            internal tblConfig_VWM_CallbackGlobalPropertiesRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_CallbackGlobalPropertiesDataTable : DSYourSiteTable<tblConfig_VWM_CallbackGlobalPropertiesRow> {
            public tblConfig_VWM_CallbackGlobalPropertiesDataTable() : base("tblConfig_VWM_CallbackGlobalProperties") { }
            internal tblConfig_VWM_CallbackGlobalPropertiesDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_VWM_CallbackGlobalPropertiesRowChangeEvent : EventArgs {
            public tblConfig_VWM_CallbackGlobalPropertiesRowChangeEvent(tblConfig_VWM_CallbackGlobalPropertiesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_CallbackGlobalPropertiesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_DBConnectionRow : DataRow {
            internal tblConfig_VWM_DBConnectionRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_DBConnectionDataTable : DSYourSiteTable<tblConfig_VWM_DBConnectionRow> {
            public tblConfig_VWM_DBConnectionDataTable() : base("tblConfig_VWM_DBConnection") { }
            internal tblConfig_VWM_DBConnectionDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_VWM_DBConnectionRowChangeEvent : EventArgs {
            public tblConfig_VWM_DBConnectionRowChangeEvent(tblConfig_VWM_DBConnectionRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_DBConnectionRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class ApplicationConfigurationSettingsRow : DataRow {
            internal ApplicationConfigurationSettingsRow(DataRowBuilder rb) : base(rb) { }
            public string Application { get => (string)this["Application"]; set => this["Application"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string SectionGroup { get => (string)this["SectionGroup"]; set => this["SectionGroup"] = value; }
            public string Value { get => (string)this["Value"]; set => this["Value"] = value; }
        }
        public partial class ApplicationConfigurationSettingsDataTable : DSYourSiteTable<ApplicationConfigurationSettingsRow> {
            public ApplicationConfigurationSettingsDataTable() : base("ApplicationConfigurationSettings", "Application", typeof(string), "Name", typeof(string), "SectionGroup", typeof(string), "Value", typeof(string)) { }
            internal ApplicationConfigurationSettingsDataTable(DataTable table) : base(table) { }
            public DataColumn ApplicationColumn => Columns["Application"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SectionGroupColumn => Columns["SectionGroup"];
            public DataColumn ValueColumn => Columns["Value"];
        }
        public class ApplicationConfigurationSettingsRowChangeEvent : EventArgs {
            public ApplicationConfigurationSettingsRowChangeEvent(ApplicationConfigurationSettingsRow row, DataRowAction action) { Row = row; Action = action; }
            public ApplicationConfigurationSettingsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void ApplicationConfigurationSettingsRowChangeEventHandler(object sender, ApplicationConfigurationSettingsRowChangeEvent e);
        public partial class tblConfig_VWM_ConditionBranchesRow : DataRow {
            internal tblConfig_VWM_ConditionBranchesRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_ConditionBranchesDataTable : DSYourSiteTable<tblConfig_VWM_ConditionBranchesRow> {
            public tblConfig_VWM_ConditionBranchesDataTable() : base("tblConfig_VWM_ConditionBranches", "BranchSystemName", typeof(string), "ConditionSystemName", typeof(string)) { }
            internal tblConfig_VWM_ConditionBranchesDataTable(DataTable table) : base(table) { }
            public DataColumn BranchSystemNameColumn => Columns["BranchSystemName"];
            public DataColumn ConditionSystemNameColumn => Columns["ConditionSystemName"];
        }
        public partial class tblConfig_VWM_ConditionBranchesRow { public string BranchSystemName { get => (string)this["BranchSystemName"]; set => this["BranchSystemName"] = value; } }
        public partial class tblConfig_VWM_ConditionBranchesRow { public string ConditionSystemName { get => (string)this["ConditionSystemName"]; set => this["ConditionSystemName"] = value; } }
        public class tblConfig_VWM_ConditionBranchesRowChangeEvent : EventArgs {
            public tblConfig_VWM_ConditionBranchesRowChangeEvent(tblConfig_VWM_ConditionBranchesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_ConditionBranchesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_VWM_CallflowSubroutineMembersRow : DataRow {
            internal tblConfig_VWM_CallflowSubroutineMembersRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_VWM_CallflowSubroutineMembersDataTable : DSYourSiteTable<tblConfig_VWM_CallflowSubroutineMembersRow> {
            public tblConfig_VWM_CallflowSubroutineMembersDataTable() : base("tblConfig_VWM_CallflowSubroutineMembers") { }
            internal tblConfig_VWM_CallflowSubroutineMembersDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_VWM_CallflowSubroutineMembersRowChangeEvent : EventArgs {
            public tblConfig_VWM_CallflowSubroutineMembersRowChangeEvent(tblConfig_VWM_CallflowSubroutineMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_CallflowSubroutineMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_WorkLoadRow : DataRow {
            internal tblConfig_WorkLoadRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_WorkLoadRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblConfig_WorkLoadRow { public bool IsDefault { get => (bool)this["IsDefault"]; set => this["IsDefault"] = value; } }
        public partial class tblConfig_WorkLoadRow { public string Name { get => (string)this["Name"]; set => this["Name"] = value; } }
        public partial class tblConfig_WorkLoadDataTable : DSYourSiteTable<tblConfig_WorkLoadRow> {
            public tblConfig_WorkLoadDataTable() : base("tblConfig_WorkLoad", "Pkey", typeof(System.Guid), "IsDefault", typeof(bool), "Name", typeof(string)) { }
            internal tblConfig_WorkLoadDataTable(DataTable table) : base(table) { }
            public DataColumn NameColumn => Columns["Name"];
        }
        public class tblConfig_WorkLoadRowChangeEvent : EventArgs {
            public tblConfig_WorkLoadRowChangeEvent(tblConfig_WorkLoadRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_WorkLoadRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_WorkLoadMediaTypeRow : DataRow {
            internal tblConfig_WorkLoadMediaTypeRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_WorkLoadMediaTypeDataTable : DSYourSiteTable<tblConfig_WorkLoadMediaTypeRow> {
            public tblConfig_WorkLoadMediaTypeDataTable() : base("tblConfig_WorkLoadMediaType") { }
            internal tblConfig_WorkLoadMediaTypeDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_WorkLoadMediaTypeRowChangeEvent : EventArgs {
            public tblConfig_WorkLoadMediaTypeRowChangeEvent(tblConfig_WorkLoadMediaTypeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_WorkLoadMediaTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblEnterpriseConfig_NodeMembersDataTable : DSYourSiteTable<tblEnterpriseConfig_NodeMembersRow> {
            public tblEnterpriseConfig_NodeMembersDataTable() : base("tblEnterpriseConfig_NodeMembers", "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "ApplicationId", typeof(string), "ApplicationGruu", typeof(string), "TrustedApplicationPort", typeof(string), "FKNode", typeof(System.Guid), "FKComputer", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_NodeMembersDataTable(DataTable table) : base(table) { }
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn ApplicationIdColumn => Columns["ApplicationId"];
            public DataColumn ApplicationGruuColumn => Columns["ApplicationGruu"];
            public DataColumn TrustedApplicationPortColumn => Columns["TrustedApplicationPort"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public tblEnterpriseConfig_NodeMembersRow NewtblEnterpriseConfig_NodeMembersRow() => (tblEnterpriseConfig_NodeMembersRow)NewRow();
            public void AddtblEnterpriseConfig_NodeMembersRow(tblEnterpriseConfig_NodeMembersRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_NodeMembersRow(tblEnterpriseConfig_NodeMembersRow row) => Rows.Remove(row);
        }
        public partial class tblEnterpriseConfig_NodeMembersRow { public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_NodeMembers.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_NodeMembers.FKNodeColumn] = value; } }
        public partial class tblEnterpriseConfig_NodeMembersRow { public System.Guid FKComputer { get => (System.Guid)this["FKComputer"]; set => this["FKComputer"] = value; } }
        public partial class tblEnterpriseConfig_NodeMembersRow {
            internal tblEnterpriseConfig_NodeMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_NodeMembers = (tblEnterpriseConfig_NodeMembersDataTable)this.Table; }
        }
        public class tblEnterpriseConfig_NodeMembersRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_NodeMembersRowChangeEvent(tblEnterpriseConfig_NodeMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_NodeMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblEnterpriseConfig_EndpointDataTable : DSYourSiteTable<tblEnterpriseConfig_EndpointRow> {
            public tblEnterpriseConfig_EndpointDataTable() : base("tblEnterpriseConfig_Endpoint", "Pkey", typeof(System.Guid), "FKNode", typeof(System.Guid), "Name", typeof(string), "Sip", typeof(string), "LineUri", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_EndpointDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SipColumn => Columns["Sip"];
            public DataColumn LineUriColumn => Columns["LineUri"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_EndpointRow NewtblEnterpriseConfig_EndpointRow() => (tblEnterpriseConfig_EndpointRow)NewRow();
            public void AddtblEnterpriseConfig_EndpointRow(tblEnterpriseConfig_EndpointRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_EndpointRow(tblEnterpriseConfig_EndpointRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_EndpointRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_EndpointRow)Rows.Find(Pkey);
        }
        public class tblEnterpriseConfig_EndpointRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_EndpointRowChangeEvent(tblEnterpriseConfig_EndpointRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_EndpointRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblEnterpriseConfig_SIPEndpointDataTable : DSYourSiteTable<tblEnterpriseConfig_SIPEndpointRow> {
            public tblEnterpriseConfig_SIPEndpointDataTable() : base("tblEnterpriseConfig_SIPEndpoint", "Pkey", typeof(System.Guid), "Name", typeof(string), "FKNode", typeof(System.Guid), "Expression", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_SIPEndpointDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn ExpressionColumn => Columns["Expression"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_SIPEndpointRow NewtblEnterpriseConfig_SIPEndpointRow() => (tblEnterpriseConfig_SIPEndpointRow)NewRow();
            public void AddtblEnterpriseConfig_SIPEndpointRow(tblEnterpriseConfig_SIPEndpointRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_SIPEndpointRow(tblEnterpriseConfig_SIPEndpointRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_SIPEndpointRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_SIPEndpointRow)Rows.Find(Pkey);
        }
        public class tblEnterpriseConfig_SIPEndpointRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_SIPEndpointRowChangeEvent(tblEnterpriseConfig_SIPEndpointRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_SIPEndpointRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_AgentPreannounceDataTable : DSYourSiteTable<tblConfig_AgentPreannounceRow> {
            public tblConfig_AgentPreannounceDataTable() : base("tblConfig_AgentPreannounce", "Pkey", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "FKQueue", typeof(System.Guid), "IsDefault", typeof(bool), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AgentPreannounceDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn IsDefaultColumn => Columns["IsDefault"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_AgentPreannounceRow NewtblConfig_AgentPreannounceRow() => (tblConfig_AgentPreannounceRow)NewRow();
            public void AddtblConfig_AgentPreannounceRow(tblConfig_AgentPreannounceRow row) => Rows.Add(row);
            public void RemovetblConfig_AgentPreannounceRow(tblConfig_AgentPreannounceRow row) => Rows.Remove(row);
            public tblConfig_AgentPreannounceRow FindByPkey(System.Guid Pkey) => (tblConfig_AgentPreannounceRow)Rows.Find(Pkey);
        }
        public class tblConfig_AgentPreannounceRowChangeEvent : EventArgs {
            public tblConfig_AgentPreannounceRowChangeEvent(tblConfig_AgentPreannounceRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AgentPreannounceRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AgentPreannounceRowChangeEventHandler(object sender, tblConfig_AgentPreannounceRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_SIPDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SIPRow> {
            public tblEnterpriseConfig_Node_Attributes_SIPDataTable() : base("tblEnterpriseConfig_Node_Attributes_SIP", "Pkey", typeof(System.Guid), "FKNode", typeof(System.Guid), "IsProtocolUDP", typeof(bool), "IsTLS_Supported", typeof(bool), "SRTP_Cert_Pass", typeof(string), "Use_SIP_Port_Range", typeof(bool), "SIP_Port_Range_Min", typeof(int), "SIP_Port_Range_Max", typeof(int), "Use_RTP_Port_Ranges", typeof(bool), "RTP_Audio_Port_Range_Min", typeof(int), "RTP_Audio_Port_Range_Max", typeof(int), "IsDirectMediaEnabled", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKGateway", typeof(System.Guid), "AudioCodecsSupported", typeof(string), "ServerType", typeof(int), "CTIServer", typeof(string), "PresenceServer", typeof(string), "ConferenceDN", typeof(string), "LocalOfficeNumber", typeof(string)) { }
            internal tblEnterpriseConfig_Node_Attributes_SIPDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn IsProtocolUDPColumn => Columns["IsProtocolUDP"];
            public DataColumn IsTLS_SupportedColumn => Columns["IsTLS_Supported"];
            public DataColumn SRTP_Cert_PassColumn => Columns["SRTP_Cert_Pass"];
            public DataColumn Use_SIP_Port_RangeColumn => Columns["Use_SIP_Port_Range"];
            public DataColumn SIP_Port_Range_MinColumn => Columns["SIP_Port_Range_Min"];
            public DataColumn SIP_Port_Range_MaxColumn => Columns["SIP_Port_Range_Max"];
            public DataColumn Use_RTP_Port_RangesColumn => Columns["Use_RTP_Port_Ranges"];
            public DataColumn RTP_Audio_Port_Range_MinColumn => Columns["RTP_Audio_Port_Range_Min"];
            public DataColumn RTP_Audio_Port_Range_MaxColumn => Columns["RTP_Audio_Port_Range_Max"];
            public DataColumn IsDirectMediaEnabledColumn => Columns["IsDirectMediaEnabled"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKGatewayColumn => Columns["FKGateway"];
            public DataColumn AudioCodecsSupportedColumn => Columns["AudioCodecsSupported"];
            public DataColumn ServerTypeColumn => Columns["ServerType"];
            public DataColumn CTIServerColumn => Columns["CTIServer"];
            public DataColumn PresenceServerColumn => Columns["PresenceServer"];
            public DataColumn ConferenceDNColumn => Columns["ConferenceDN"];
            public DataColumn LocalOfficeNumberColumn => Columns["LocalOfficeNumber"];
            public tblEnterpriseConfig_Node_Attributes_SIPRow NewtblEnterpriseConfig_Node_Attributes_SIPRow() => (tblEnterpriseConfig_Node_Attributes_SIPRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SIPRow(tblEnterpriseConfig_Node_Attributes_SIPRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SIPRow(tblEnterpriseConfig_Node_Attributes_SIPRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SIPRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SIPRow)Rows.Find(Pkey);
        }
        public class tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_SIPRowChangeEvent(tblEnterpriseConfig_Node_Attributes_SIPRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_SIPRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblEnterprise_GatewayDataTable : DSYourSiteTable<tblEnterprise_GatewayRow> {
            public tblEnterprise_GatewayDataTable() : base("tblEnterprise_Gateway", "Pkey", typeof(System.Guid), "Name", typeof(string), "Proxy", typeof(string), "IsProtocolUDP", typeof(bool), "Username", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterprise_GatewayDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ProxyColumn => Columns["Proxy"];
            public DataColumn IsProtocolUDPColumn => Columns["IsProtocolUDP"];
            public DataColumn UsernameColumn => Columns["Username"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterprise_GatewayRow NewtblEnterprise_GatewayRow() => (tblEnterprise_GatewayRow)NewRow();
            public void AddtblEnterprise_GatewayRow(tblEnterprise_GatewayRow row) => Rows.Add(row);
            public void RemovetblEnterprise_GatewayRow(tblEnterprise_GatewayRow row) => Rows.Remove(row);
            public tblEnterprise_GatewayRow FindByPkey(System.Guid Pkey) => (tblEnterprise_GatewayRow)Rows.Find(Pkey);
        }
        public class tblEnterprise_GatewayRowChangeEvent : EventArgs {
            public tblEnterprise_GatewayRowChangeEvent(tblEnterprise_GatewayRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterprise_GatewayRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_WarningReasonDataTable : DSYourSiteTable<tblConfig_WarningReasonRow> {
            public tblConfig_WarningReasonDataTable() : base("tblConfig_WarningReason", "Pkey", typeof(System.Guid), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_WarningReasonDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_WarningReasonRow NewtblConfig_WarningReasonRow() => (tblConfig_WarningReasonRow)NewRow();
            public void AddtblConfig_WarningReasonRow(tblConfig_WarningReasonRow row) => Rows.Add(row);
            public void RemovetblConfig_WarningReasonRow(tblConfig_WarningReasonRow row) => Rows.Remove(row);
            public tblConfig_WarningReasonRow FindByPkey(System.Guid Pkey) => (tblConfig_WarningReasonRow)Rows.Find(Pkey);
        }
        public class tblConfig_WarningReasonRowChangeEvent : EventArgs {
            public tblConfig_WarningReasonRowChangeEvent(tblConfig_WarningReasonRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_WarningReasonRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_ScoringStopTermDataTable : DSYourSiteTable<tblConfig_ScoringStopTermRow> {
            public tblConfig_ScoringStopTermDataTable() : base("tblConfig_ScoringStopTerm", "Pkey", typeof(System.Guid), "Term", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_ScoringStopTermDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn TermColumn => Columns["Term"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_ScoringStopTermRow NewtblConfig_ScoringStopTermRow() => (tblConfig_ScoringStopTermRow)NewRow();
            public void AddtblConfig_ScoringStopTermRow(tblConfig_ScoringStopTermRow row) => Rows.Add(row);
            public void RemovetblConfig_ScoringStopTermRow(tblConfig_ScoringStopTermRow row) => Rows.Remove(row);
            public tblConfig_ScoringStopTermRow FindByPkey(System.Guid Pkey) => (tblConfig_ScoringStopTermRow)Rows.Find(Pkey);
        }
        public class tblConfig_ScoringStopTermRowChangeEvent : EventArgs {
            public tblConfig_ScoringStopTermRowChangeEvent(tblConfig_ScoringStopTermRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_ScoringStopTermRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_AlarmConfigDataTable : DSYourSiteTable<tblConfig_AlarmConfigRow> {
            public tblConfig_AlarmConfigDataTable() : base("tblConfig_AlarmConfig", "Pkey", typeof(System.Guid), "FKEmployeeID", typeof(System.Guid), "Expression", typeof(string), "IsSoundEnabled", typeof(bool), "IsToasterEnabled", typeof(bool), "NotifyHttpURL", typeof(string), "Name", typeof(string), "IsEnabled", typeof(bool), "IsAlarmingPerInteractionEnabled", typeof(bool), "IsBusinessHoursEnabled", typeof(bool), "Threshold", typeof(int), "MediaServerIds", typeof(string), "CreatedBy", typeof(string), "CreatedOn", typeof(System.DateTime), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AlarmConfigDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKEmployeeIDColumn => Columns["FKEmployeeID"];
            public DataColumn ExpressionColumn => Columns["Expression"];
            public DataColumn IsSoundEnabledColumn => Columns["IsSoundEnabled"];
            public DataColumn IsToasterEnabledColumn => Columns["IsToasterEnabled"];
            public DataColumn NotifyHttpURLColumn => Columns["NotifyHttpURL"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn IsEnabledColumn => Columns["IsEnabled"];
            public DataColumn IsAlarmingPerInteractionEnabledColumn => Columns["IsAlarmingPerInteractionEnabled"];
            public DataColumn IsBusinessHoursEnabledColumn => Columns["IsBusinessHoursEnabled"];
            public DataColumn ThresholdColumn => Columns["Threshold"];
            public DataColumn MediaServerIdsColumn => Columns["MediaServerIds"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_AlarmConfigRow NewtblConfig_AlarmConfigRow() => (tblConfig_AlarmConfigRow)NewRow();
            public void AddtblConfig_AlarmConfigRow(tblConfig_AlarmConfigRow row) => Rows.Add(row);
            public void RemovetblConfig_AlarmConfigRow(tblConfig_AlarmConfigRow row) => Rows.Remove(row);
            public tblConfig_AlarmConfigRow FindByPkey(System.Guid Pkey) => (tblConfig_AlarmConfigRow)Rows.Find(Pkey);
        }
        public class tblConfig_AlarmConfigRowChangeEvent : EventArgs {
            public tblConfig_AlarmConfigRowChangeEvent(tblConfig_AlarmConfigRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AlarmConfigRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AlarmConfigRowChangeEventHandler(object sender, tblConfig_AlarmConfigRowChangeEvent e);
        public partial class tblConfig_AlarmConfigItemsDataTable : DSYourSiteTable<tblConfig_AlarmConfigItemsRow> {
            public tblConfig_AlarmConfigItemsDataTable() : base("tblConfig_AlarmConfigItems", "Pkey", typeof(System.Guid), "FKAlarmID", typeof(System.Guid), "DeviceType", typeof(int), "DeviceID", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AlarmConfigItemsDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKAlarmIDColumn => Columns["FKAlarmID"];
            public DataColumn DeviceTypeColumn => Columns["DeviceType"];
            public DataColumn DeviceIDColumn => Columns["DeviceID"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_AlarmConfigItemsRow NewtblConfig_AlarmConfigItemsRow() => (tblConfig_AlarmConfigItemsRow)NewRow();
            public void AddtblConfig_AlarmConfigItemsRow(tblConfig_AlarmConfigItemsRow row) => Rows.Add(row);
            public void RemovetblConfig_AlarmConfigItemsRow(tblConfig_AlarmConfigItemsRow row) => Rows.Remove(row);
            public tblConfig_AlarmConfigItemsRow FindByPkey(System.Guid Pkey) => (tblConfig_AlarmConfigItemsRow)Rows.Find(Pkey);
        }
        public class tblConfig_AlarmConfigItemsRowChangeEvent : EventArgs {
            public tblConfig_AlarmConfigItemsRowChangeEvent(tblConfig_AlarmConfigItemsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AlarmConfigItemsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AlarmConfigItemsRowChangeEventHandler(object sender, tblConfig_AlarmConfigItemsRowChangeEvent e);
        public partial class tblConfig_AlarmSharingDataTable : DSYourSiteTable<tblConfig_AlarmSharingRow> {
            public tblConfig_AlarmSharingDataTable() : base("tblConfig_AlarmSharing", "Pkey", typeof(System.Guid), "FKAlarmID", typeof(System.Guid), "FKEmployeeID", typeof(System.Guid), "IsRead", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string)) { }
            internal tblConfig_AlarmSharingDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKAlarmIDColumn => Columns["FKAlarmID"];
            public DataColumn FKEmployeeIDColumn => Columns["FKEmployeeID"];
            public DataColumn IsReadColumn => Columns["IsRead"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public tblConfig_AlarmSharingRow NewtblConfig_AlarmSharingRow() => (tblConfig_AlarmSharingRow)NewRow();
            public void AddtblConfig_AlarmSharingRow(tblConfig_AlarmSharingRow row) => Rows.Add(row);
            public void RemovetblConfig_AlarmSharingRow(tblConfig_AlarmSharingRow row) => Rows.Remove(row);
            public tblConfig_AlarmSharingRow FindByPkey(System.Guid Pkey) => (tblConfig_AlarmSharingRow)Rows.Find(Pkey);
        }
        public class tblConfig_AlarmSharingRowChangeEvent : EventArgs {
            public tblConfig_AlarmSharingRowChangeEvent(tblConfig_AlarmSharingRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AlarmSharingRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AlarmSharingRowChangeEventHandler(object sender, tblConfig_AlarmSharingRowChangeEvent e);
        public partial class tblConfig_AlarmStatusRow : DataRow {
            internal tblConfig_AlarmStatusRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_AlarmStatusDataTable : DSYourSiteTable<tblConfig_AlarmStatusRow> {
            public tblConfig_AlarmStatusDataTable() : base("tblConfig_AlarmStatus") { }
            internal tblConfig_AlarmStatusDataTable(DataTable table) : base(table) { }
        }
        public class tblConfig_AlarmStatusRowChangeEvent : EventArgs {
            public tblConfig_AlarmStatusRowChangeEvent(tblConfig_AlarmStatusRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_AlarmStatusRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_AlarmStatusRowChangeEventHandler(object sender, tblConfig_AlarmStatusRowChangeEvent e);
        public partial class tblLookup_AlarmFieldsByDeviceTypeRow : DataRow {
            internal tblLookup_AlarmFieldsByDeviceTypeRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblLookup_AlarmFieldsByDeviceTypeDataTable : DSYourSiteTable<tblLookup_AlarmFieldsByDeviceTypeRow> {
            public tblLookup_AlarmFieldsByDeviceTypeDataTable() : base("tblLookup_AlarmFieldsByDeviceType") { }
            internal tblLookup_AlarmFieldsByDeviceTypeDataTable(DataTable table) : base(table) { }
        }
        public class tblLookup_AlarmFieldsByDeviceTypeRowChangeEvent : EventArgs {
            public tblLookup_AlarmFieldsByDeviceTypeRowChangeEvent(tblLookup_AlarmFieldsByDeviceTypeRow row, DataRowAction action) { Row = row; Action = action; }
            public tblLookup_AlarmFieldsByDeviceTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public partial class tblConfig_Attributes_Fax_QueueDataTable : DSYourSiteTable<tblConfig_Attributes_Fax_QueueRow> {
            public tblConfig_Attributes_Fax_QueueDataTable() : base("tblConfig_Attributes_Fax_Queue", "Pkey", typeof(System.Guid), "PublicMailAddress", typeof(string), "PublicFolderName", typeof(string), "BackOfficeURL", typeof(string), "InterflowTime", typeof(int), "RequeueTime", typeof(int), "Priority", typeof(int), "HoldRequeueTimeOut", typeof(int), "NonAvailableRequeueTime", typeof(int), "IsInterflowExternal", typeof(bool), "ExternalInterflowPoint", typeof(string), "ResponseEnabled", typeof(bool), "FKInterflowQueue", typeof(System.Guid), "FKResponse", typeof(System.Guid), "FKResponseOutsideHours", typeof(System.Guid), "FKQueue", typeof(System.Guid), "DeviceIsOk", typeof(bool), "DeviceLastTested", typeof(System.DateTime), "EmailAddressForEmailReplies", typeof(string), "EmailAddressForFaxReplies", typeof(string), "GFIReplyCommands", typeof(string), "MaxRouteToAgent", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_Attributes_Fax_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn PublicMailAddressColumn => Columns["PublicMailAddress"];
            public DataColumn PublicFolderNameColumn => Columns["PublicFolderName"];
            public DataColumn BackOfficeURLColumn => Columns["BackOfficeURL"];
            public DataColumn InterflowTimeColumn => Columns["InterflowTime"];
            public DataColumn RequeueTimeColumn => Columns["RequeueTime"];
            public DataColumn PriorityColumn => Columns["Priority"];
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
            public DataColumn EmailAddressForFaxRepliesColumn => Columns["EmailAddressForFaxReplies"];
            public DataColumn GFIReplyCommandsColumn => Columns["GFIReplyCommands"];
            public DataColumn MaxRouteToAgentColumn => Columns["MaxRouteToAgent"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_Attributes_Fax_QueueRow NewtblConfig_Attributes_Fax_QueueRow() => (tblConfig_Attributes_Fax_QueueRow)NewRow();
            public void AddtblConfig_Attributes_Fax_QueueRow(tblConfig_Attributes_Fax_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_Fax_QueueRow(tblConfig_Attributes_Fax_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_Fax_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_Fax_QueueRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_Attributes_Fax_QueueRow {
            internal tblConfig_Attributes_Fax_QueueRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Attributes_Fax_Queue = (tblConfig_Attributes_Fax_QueueDataTable)this.Table; }
        }
        private tblConfig_Attributes_Fax_QueueDataTable tabletblConfig_Attributes_Fax_Queue;
        public class tblConfig_Attributes_Fax_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Fax_QueueRowChangeEvent(tblConfig_Attributes_Fax_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Fax_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Fax_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_Fax_QueueRowChangeEvent e);
        public partial class tblConfig_Attributes_OCS_QueueDataTable : DSYourSiteTable<tblConfig_Attributes_OCS_QueueRow> {
            public tblConfig_Attributes_OCS_QueueDataTable() : base("tblConfig_Attributes_OCS_Queue", "FKQueue", typeof(System.Guid), "QueueUnavailableOutsideScheduleHours", typeof(bool), "FKSchedule", typeof(System.Guid), "RealTimeStatsDuringBusinessHoursOnly", typeof(bool), "EnableQueueControl", typeof(bool), "FKQueueControlPlan", typeof(System.Guid), "FKQueueControlSchedule", typeof(System.Guid), "RedirectDestination", typeof(string), "PreferredAgentRoutingEnabled", typeof(bool), "PreferredAgentRoutingTimeout", typeof(int), "SipAddress", typeof(string), "InstanceId", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "LineURI", typeof(string), "PlayMusicOnHold", typeof(bool), "Pkey", typeof(System.Guid)) { }
            internal tblConfig_Attributes_OCS_QueueDataTable(DataTable table) : base(table) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn QueueUnavailableOutsideScheduleHoursColumn => Columns["QueueUnavailableOutsideScheduleHours"];
            public DataColumn FKScheduleColumn => Columns["FKSchedule"];
            public DataColumn RealTimeStatsDuringBusinessHoursOnlyColumn => Columns["RealTimeStatsDuringBusinessHoursOnly"];
            public DataColumn EnableQueueControlColumn => Columns["EnableQueueControl"];
            public DataColumn FKQueueControlPlanColumn => Columns["FKQueueControlPlan"];
            public DataColumn FKQueueControlScheduleColumn => Columns["FKQueueControlSchedule"];
            public DataColumn RedirectDestinationColumn => Columns["RedirectDestination"];
            public DataColumn PreferredAgentRoutingEnabledColumn => Columns["PreferredAgentRoutingEnabled"];
            public DataColumn PreferredAgentRoutingTimeoutColumn => Columns["PreferredAgentRoutingTimeout"];
            public DataColumn SipAddressColumn => Columns["SipAddress"];
            public DataColumn InstanceIdColumn => Columns["InstanceId"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn LineURIColumn => Columns["LineURI"];
            public DataColumn PlayMusicOnHoldColumn => Columns["PlayMusicOnHold"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblConfig_Attributes_OCS_QueueRow NewtblConfig_Attributes_OCS_QueueRow() => (tblConfig_Attributes_OCS_QueueRow)NewRow();
            public void AddtblConfig_Attributes_OCS_QueueRow(tblConfig_Attributes_OCS_QueueRow row) => Rows.Add(row);
            public void RemovetblConfig_Attributes_OCS_QueueRow(tblConfig_Attributes_OCS_QueueRow row) => Rows.Remove(row);
            public tblConfig_Attributes_OCS_QueueRow FindByPkey(System.Guid Pkey) => (tblConfig_Attributes_OCS_QueueRow)Rows.Find(Pkey);
        }
        private tblConfig_Attributes_OCS_QueueDataTable tabletblConfig_Attributes_OCS_Queue;
        public class tblConfig_Attributes_OCS_QueueRowChangeEvent : EventArgs {
            public tblConfig_Attributes_OCS_QueueRowChangeEvent(tblConfig_Attributes_OCS_QueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_OCS_QueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_OCS_QueueRowChangeEventHandler(object sender, tblConfig_Attributes_OCS_QueueRowChangeEvent e);
        public partial class tblConfig_MusicOnHoldDataTable : DSYourSiteTable<tblConfig_MusicOnHoldRow> {
            public tblConfig_MusicOnHoldDataTable() : base("tblConfig_MusicOnHold", "Pkey", typeof(System.Guid), "FKFrontEnd", typeof(System.Guid), "Name", typeof(string), "Path", typeof(string), "IsActive", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_MusicOnHoldDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKFrontEndColumn => Columns["FKFrontEnd"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PathColumn => Columns["Path"];
            public DataColumn IsActiveColumn => Columns["IsActive"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_MusicOnHoldRow NewtblConfig_MusicOnHoldRow() => (tblConfig_MusicOnHoldRow)NewRow();
            public void AddtblConfig_MusicOnHoldRow(tblConfig_MusicOnHoldRow row) => Rows.Add(row);
            public void RemovetblConfig_MusicOnHoldRow(tblConfig_MusicOnHoldRow row) => Rows.Remove(row);
            public tblConfig_MusicOnHoldRow FindByPkey(System.Guid Pkey) => (tblConfig_MusicOnHoldRow)Rows.Find(Pkey);
        }
        private tblConfig_MusicOnHoldDataTable tabletblConfig_MusicOnHold;
        public class tblConfig_MusicOnHoldRowChangeEvent : EventArgs {
            public tblConfig_MusicOnHoldRowChangeEvent(tblConfig_MusicOnHoldRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_MusicOnHoldRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_MusicOnHoldRowChangeEventHandler(object sender, tblConfig_MusicOnHoldRowChangeEvent e);
        public partial class tblConfig_OCSACDPresenceStateDataTable : DSYourSiteTable<tblConfig_OCSACDPresenceStateRow> {
            public tblConfig_OCSACDPresenceStateDataTable() : base("tblConfig_OCSACDPresenceState", "Pkey", typeof(System.Guid), "FKOCS", typeof(int), "FKACD", typeof(int), "Name", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(byte[]), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_OCSACDPresenceStateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKOCSColumn => Columns["FKOCS"];
            public DataColumn FKACDColumn => Columns["FKACD"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_OCSACDPresenceStateRow NewtblConfig_OCSACDPresenceStateRow() => (tblConfig_OCSACDPresenceStateRow)NewRow();
            public void AddtblConfig_OCSACDPresenceStateRow(tblConfig_OCSACDPresenceStateRow row) => Rows.Add(row);
            public void RemovetblConfig_OCSACDPresenceStateRow(tblConfig_OCSACDPresenceStateRow row) => Rows.Remove(row);
            public tblConfig_OCSACDPresenceStateRow FindByPkey(System.Guid Pkey) => (tblConfig_OCSACDPresenceStateRow)Rows.Find(Pkey);
        }
        private tblConfig_OCSACDPresenceStateDataTable tabletblConfig_OCSACDPresenceState;
        public class tblConfig_OCSACDPresenceStateRowChangeEvent : EventArgs {
            public tblConfig_OCSACDPresenceStateRowChangeEvent(tblConfig_OCSACDPresenceStateRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_OCSACDPresenceStateRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_OCSACDPresenceStateRowChangeEventHandler(object sender, tblConfig_OCSACDPresenceStateRowChangeEvent e);
        public partial class tblConfig_VWM_CallbackPlanDataTable {
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnName;
            public DataColumn NameColumn => this.columnName;
            private DataColumn columnMinNumberDigitExternalCallbacksCaller;
            public DataColumn MinNumberDigitExternalCallbacksCallerColumn => this.columnMinNumberDigitExternalCallbacksCaller;
            private DataColumn columnMinNumberDigitInternalCallbacksCaller;
            public DataColumn MinNumberDigitInternalCallbacksCallerColumn => this.columnMinNumberDigitInternalCallbacksCaller;
            private DataColumn columnDateFormatTypeCaller;
            public DataColumn DateFormatTypeCallerColumn => this.columnDateFormatTypeCaller;
            private DataColumn columnTimeFormatTypeCaller;
            public DataColumn TimeFormatTypeCallerColumn => this.columnTimeFormatTypeCaller;
            private DataColumn columnFKRequestPhoneNumberPromptCaller;
            private DataColumn columnFKSubmitNumberPromptCaller;
            private DataColumn columnFKInvalidNumberPromptCaller;
            private DataColumn columnFKConfirmRecordPromptCaller;
            private DataColumn columnFKRecordMessagePromptCaller;
            private DataColumn columnRecordingTimeoutCaller;
            private DataColumn columnFKPreferredTimePromptCaller;
            private DataColumn columnFKSubmittedConfirmationPromptCaller;
            private DataColumn columnFKCancelConfirmationPromptCaller;
            private DataColumn columnFKScheduleRouting;
            private DataColumn columnFKClientGreetingPromptAgent;
            private DataColumn columnFKClientFailurePromptAgent;
            private DataColumn columnFKInstructionPromptAgent;
            private DataColumn columnFKGreetingPromptAgent;
            private DataColumn columnFKPreConnectPromptAgent;
            private DataColumn columnFKConnectionPromptAgent;
            private DataColumn columnFKRequeuePromptAgent;
            private DataColumn columnFKRejectedPromptAgent;
            private DataColumn columnCallersMessageDigitAgent;
            private DataColumn columnConnectPhoneNumberDigitAgent;
            private DataColumn columnRequeueCallbackDigitAgent;
            private DataColumn columnRejectCallbackDigitAgent;
            private DataColumn columnReplayInstructionDigitAgent;
            private DataColumn columnTerminatingDigitCaller;
            private DataColumn columnRetainCallersPositionInQueueRouting;
            private DataColumn columnOnReqeueRetainDateStampRouting;
            private DataColumn columnNumberAttemptToContactClientRouting;
            private DataColumn columnRetryIntervalAttemptsInMinutesRouting;
            private DataColumn columnNoAnswerTimeoutAgent;
            private DataColumn columnExclusionPhoneNumberListCaller;
            private DataColumn columnCreatedOn;
            private DataColumn columnCreatedBy;
            private DataColumn columnModifiedOn;
            private DataColumn columnModifiedBy;
            private DataColumn columnNoAnswerTimeoutClient;
            private DataColumn columnCallbackType;
            private DataColumn columnCallbackTimeExpiryDuration;
            private DataColumn columnCreatedByClientId;
            private DataColumn columnModifiedByClientId;
            public tblConfig_VWM_CallbackPlanDataTable() { this.TableName = "tblConfig_VWM_CallbackPlan"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblConfig_VWM_CallbackPlanDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnMinNumberDigitExternalCallbacksCaller = base.Columns["MinNumberDigitExternalCallbacksCaller"]; this.columnMinNumberDigitInternalCallbacksCaller = base.Columns["MinNumberDigitInternalCallbacksCaller"]; this.columnDateFormatTypeCaller = base.Columns["DateFormatTypeCaller"]; this.columnTimeFormatTypeCaller = base.Columns["TimeFormatTypeCaller"]; this.columnFKRequestPhoneNumberPromptCaller = base.Columns["FKRequestPhoneNumberPromptCaller"]; this.columnFKSubmitNumberPromptCaller = base.Columns["FKSubmitNumberPromptCaller"]; this.columnFKInvalidNumberPromptCaller = base.Columns["FKInvalidNumberPromptCaller"]; this.columnFKConfirmRecordPromptCaller = base.Columns["FKConfirmRecordPromptCaller"]; this.columnFKRecordMessagePromptCaller = base.Columns["FKRecordMessagePromptCaller"]; this.columnRecordingTimeoutCaller = base.Columns["RecordingTimeoutCaller"]; this.columnFKPreferredTimePromptCaller = base.Columns["FKPreferredTimePromptCaller"]; this.columnFKSubmittedConfirmationPromptCaller = base.Columns["FKSubmittedConfirmationPromptCaller"]; this.columnFKCancelConfirmationPromptCaller = base.Columns["FKCancelConfirmationPromptCaller"]; this.columnFKScheduleRouting = base.Columns["FKScheduleRouting"]; this.columnFKClientGreetingPromptAgent = base.Columns["FKClientGreetingPromptAgent"]; this.columnFKClientFailurePromptAgent = base.Columns["FKClientFailurePromptAgent"]; this.columnFKInstructionPromptAgent = base.Columns["FKInstructionPromptAgent"]; this.columnFKGreetingPromptAgent = base.Columns["FKGreetingPromptAgent"]; this.columnFKPreConnectPromptAgent = base.Columns["FKPreConnectPromptAgent"]; this.columnFKConnectionPromptAgent = base.Columns["FKConnectionPromptAgent"]; this.columnFKRequeuePromptAgent = base.Columns["FKRequeuePromptAgent"]; this.columnFKRejectedPromptAgent = base.Columns["FKRejectedPromptAgent"]; this.columnCallersMessageDigitAgent = base.Columns["CallersMessageDigitAgent"]; this.columnConnectPhoneNumberDigitAgent = base.Columns["ConnectPhoneNumberDigitAgent"]; this.columnRequeueCallbackDigitAgent = base.Columns["RequeueCallbackDigitAgent"]; this.columnRejectCallbackDigitAgent = base.Columns["RejectCallbackDigitAgent"]; this.columnReplayInstructionDigitAgent = base.Columns["ReplayInstructionDigitAgent"]; this.columnTerminatingDigitCaller = base.Columns["TerminatingDigitCaller"]; this.columnRetainCallersPositionInQueueRouting = base.Columns["RetainCallersPositionInQueueRouting"]; this.columnOnReqeueRetainDateStampRouting = base.Columns["OnReqeueRetainDateStampRouting"]; this.columnNumberAttemptToContactClientRouting = base.Columns["NumberAttemptToContactClientRouting"]; this.columnRetryIntervalAttemptsInMinutesRouting = base.Columns["RetryIntervalAttemptsInMinutesRouting"]; this.columnNoAnswerTimeoutAgent = base.Columns["NoAnswerTimeoutAgent"]; this.columnExclusionPhoneNumberListCaller = base.Columns["ExclusionPhoneNumberListCaller"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnNoAnswerTimeoutClient = base.Columns["NoAnswerTimeoutClient"]; this.columnCallbackType = base.Columns["CallbackType"]; this.columnCallbackTimeExpiryDuration = base.Columns["CallbackTimeExpiryDuration"]; this.columnCreatedByClientId = base.Columns["CreatedByClientId"]; this.columnModifiedByClientId = base.Columns["ModifiedByClientId"]; }
            private void InitClass() { base.Columns.Add(this.columnPkey = new DataColumn("Pkey", typeof(System.Guid))); base.Columns.Add(this.columnName = new DataColumn("Name", typeof(string))); base.Columns.Add(this.columnMinNumberDigitExternalCallbacksCaller = new DataColumn("MinNumberDigitExternalCallbacksCaller", typeof(int))); base.Columns.Add(this.columnMinNumberDigitInternalCallbacksCaller = new DataColumn("MinNumberDigitInternalCallbacksCaller", typeof(int))); base.Columns.Add(this.columnDateFormatTypeCaller = new DataColumn("DateFormatTypeCaller", typeof(int))); base.Columns.Add(this.columnTimeFormatTypeCaller = new DataColumn("TimeFormatTypeCaller", typeof(int))); base.Columns.Add(this.columnFKRequestPhoneNumberPromptCaller = new DataColumn("FKRequestPhoneNumberPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKSubmitNumberPromptCaller = new DataColumn("FKSubmitNumberPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKInvalidNumberPromptCaller = new DataColumn("FKInvalidNumberPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKConfirmRecordPromptCaller = new DataColumn("FKConfirmRecordPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKRecordMessagePromptCaller = new DataColumn("FKRecordMessagePromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnRecordingTimeoutCaller = new DataColumn("RecordingTimeoutCaller", typeof(long))); base.Columns.Add(this.columnFKPreferredTimePromptCaller = new DataColumn("FKPreferredTimePromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKSubmittedConfirmationPromptCaller = new DataColumn("FKSubmittedConfirmationPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKCancelConfirmationPromptCaller = new DataColumn("FKCancelConfirmationPromptCaller", typeof(System.Guid))); base.Columns.Add(this.columnFKScheduleRouting = new DataColumn("FKScheduleRouting", typeof(System.Guid))); base.Columns.Add(this.columnFKClientGreetingPromptAgent = new DataColumn("FKClientGreetingPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKClientFailurePromptAgent = new DataColumn("FKClientFailurePromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKInstructionPromptAgent = new DataColumn("FKInstructionPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKGreetingPromptAgent = new DataColumn("FKGreetingPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKPreConnectPromptAgent = new DataColumn("FKPreConnectPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKConnectionPromptAgent = new DataColumn("FKConnectionPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKRequeuePromptAgent = new DataColumn("FKRequeuePromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnFKRejectedPromptAgent = new DataColumn("FKRejectedPromptAgent", typeof(System.Guid))); base.Columns.Add(this.columnCallersMessageDigitAgent = new DataColumn("CallersMessageDigitAgent", typeof(int))); base.Columns.Add(this.columnConnectPhoneNumberDigitAgent = new DataColumn("ConnectPhoneNumberDigitAgent", typeof(int))); base.Columns.Add(this.columnRequeueCallbackDigitAgent = new DataColumn("RequeueCallbackDigitAgent", typeof(int))); base.Columns.Add(this.columnRejectCallbackDigitAgent = new DataColumn("RejectCallbackDigitAgent", typeof(int))); base.Columns.Add(this.columnReplayInstructionDigitAgent = new DataColumn("ReplayInstructionDigitAgent", typeof(int))); base.Columns.Add(this.columnTerminatingDigitCaller = new DataColumn("TerminatingDigitCaller", typeof(string))); base.Columns.Add(this.columnRetainCallersPositionInQueueRouting = new DataColumn("RetainCallersPositionInQueueRouting", typeof(bool))); base.Columns.Add(this.columnOnReqeueRetainDateStampRouting = new DataColumn("OnReqeueRetainDateStampRouting", typeof(bool))); base.Columns.Add(this.columnNumberAttemptToContactClientRouting = new DataColumn("NumberAttemptToContactClientRouting", typeof(int))); base.Columns.Add(this.columnRetryIntervalAttemptsInMinutesRouting = new DataColumn("RetryIntervalAttemptsInMinutesRouting", typeof(long))); base.Columns.Add(this.columnNoAnswerTimeoutAgent = new DataColumn("NoAnswerTimeoutAgent", typeof(long))); base.Columns.Add(this.columnExclusionPhoneNumberListCaller = new DataColumn("ExclusionPhoneNumberListCaller", typeof(string))); base.Columns.Add(this.columnCreatedOn = new DataColumn("CreatedOn", typeof(System.DateTime))); base.Columns.Add(this.columnCreatedBy = new DataColumn("CreatedBy", typeof(string))); base.Columns.Add(this.columnModifiedOn = new DataColumn("ModifiedOn", typeof(System.DateTime))); base.Columns.Add(this.columnModifiedBy = new DataColumn("ModifiedBy", typeof(string))); base.Columns.Add(this.columnNoAnswerTimeoutClient = new DataColumn("NoAnswerTimeoutClient", typeof(long))); base.Columns.Add(this.columnCallbackType = new DataColumn("CallbackType", typeof(int))); base.Columns.Add(this.columnCallbackTimeExpiryDuration = new DataColumn("CallbackTimeExpiryDuration", typeof(long))); base.Columns.Add(this.columnCreatedByClientId = new DataColumn("CreatedByClientId", typeof(System.Guid))); base.Columns.Add(this.columnModifiedByClientId = new DataColumn("ModifiedByClientId", typeof(System.Guid))); this.PrimaryKey = new[] { this.columnPkey }; }
            public tblConfig_VWM_CallbackPlanRow NewtblConfig_VWM_CallbackPlanRow() => (tblConfig_VWM_CallbackPlanRow)this.NewRow();
            public void RemovetblConfig_VWM_CallbackPlanRow(tblConfig_VWM_CallbackPlanRow row) { this.Rows.Remove(row); }
            protected override Type GetRowType() => typeof(tblConfig_VWM_CallbackPlanRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblConfig_VWM_CallbackPlanRow(builder);
            private tblConfig_VWM_CallbackPlanRowChangeEventHandler bbj;
            private tblConfig_VWM_CallbackPlanRowChangeEventHandler bbk;
            private tblConfig_VWM_CallbackPlanRowChangeEventHandler bbl;
            private tblConfig_VWM_CallbackPlanRowChangeEventHandler bbm;
        }
        private tblConfig_VWM_CallbackPlanDataTable tabletblConfig_VWM_CallbackPlan;
        public class tblConfig_VWM_CallbackPlanRowChangeEvent : EventArgs {
            public tblConfig_VWM_CallbackPlanRowChangeEvent(tblConfig_VWM_CallbackPlanRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_CallbackPlanRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_VWM_CallbackPlanRowChangeEventHandler(object sender, tblConfig_VWM_CallbackPlanRowChangeEvent e);
        public partial class tblConfig_VWM_ManagementPlanDataTable : DSYourSiteTable<tblConfig_VWM_ManagementPlanRow> {
            public tblConfig_VWM_ManagementPlanDataTable() : base("tblConfig_VWM_ManagementPlan", "Pkey", typeof(System.Guid), "Name", typeof(string), "Password", typeof(string), "NumberOfAttempts", typeof(int), "FKInstructionsPrompt", typeof(System.Guid), "FKInvalidPasswordPrompt", typeof(System.Guid), "FKMainMenuPrompt", typeof(System.Guid), "FKRecordingInstructionsPrompt", typeof(System.Guid), "FKRecordingPlaybackInstructionsPrompt", typeof(System.Guid), "FKRecordingPlaybackPrompt", typeof(System.Guid), "FKRecordingSavedPrompt", typeof(System.Guid), "FKRecordingDeletedPrompt", typeof(System.Guid), "FKEmergencyInstructionsPrompt", typeof(System.Guid), "FKSetSystemEmergencyInstructionsPrompt", typeof(System.Guid), "FKPortGroupEmergencyInstructionsPrompt", typeof(System.Guid), "FKSystemEmergencyModeSetPrompt", typeof(System.Guid), "FKSystemNormalModeSetPrompt", typeof(System.Guid), "FKInvalidPortGroupPrompt", typeof(System.Guid), "FKExitManagementActivityPrompt", typeof(System.Guid), "FKNormalModePrompt", typeof(System.Guid), "FKEmergencyModePrompt", typeof(System.Guid), "FKPortGroupNormalModePrompt", typeof(System.Guid), "FKPortGroupEmergencyModePrompt", typeof(System.Guid), "FKConfirmPortGroupEmergencyModePrompt", typeof(System.Guid), "FKConfirmPortGroupNormalModePrompt", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "Timeout", typeof(double), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_VWM_ManagementPlanDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn PasswordColumn => Columns["Password"];
            public DataColumn NumberOfAttemptsColumn => Columns["NumberOfAttempts"];
            public DataColumn FKInstructionsPromptColumn => Columns["FKInstructionsPrompt"];
            public DataColumn FKInvalidPasswordPromptColumn => Columns["FKInvalidPasswordPrompt"];
            public DataColumn FKMainMenuPromptColumn => Columns["FKMainMenuPrompt"];
            public DataColumn FKRecordingInstructionsPromptColumn => Columns["FKRecordingInstructionsPrompt"];
            public DataColumn FKRecordingPlaybackInstructionsPromptColumn => Columns["FKRecordingPlaybackInstructionsPrompt"];
            public DataColumn FKRecordingPlaybackPromptColumn => Columns["FKRecordingPlaybackPrompt"];
            public DataColumn FKRecordingSavedPromptColumn => Columns["FKRecordingSavedPrompt"];
            public DataColumn FKRecordingDeletedPromptColumn => Columns["FKRecordingDeletedPrompt"];
            public DataColumn FKEmergencyInstructionsPromptColumn => Columns["FKEmergencyInstructionsPrompt"];
            public DataColumn FKSetSystemEmergencyInstructionsPromptColumn => Columns["FKSetSystemEmergencyInstructionsPrompt"];
            public DataColumn FKPortGroupEmergencyInstructionsPromptColumn => Columns["FKPortGroupEmergencyInstructionsPrompt"];
            public DataColumn FKSystemEmergencyModeSetPromptColumn => Columns["FKSystemEmergencyModeSetPrompt"];
            public DataColumn FKSystemNormalModeSetPromptColumn => Columns["FKSystemNormalModeSetPrompt"];
            public DataColumn FKInvalidPortGroupPromptColumn => Columns["FKInvalidPortGroupPrompt"];
            public DataColumn FKExitManagementActivityPromptColumn => Columns["FKExitManagementActivityPrompt"];
            public DataColumn FKNormalModePromptColumn => Columns["FKNormalModePrompt"];
            public DataColumn FKEmergencyModePromptColumn => Columns["FKEmergencyModePrompt"];
            public DataColumn FKPortGroupNormalModePromptColumn => Columns["FKPortGroupNormalModePrompt"];
            public DataColumn FKPortGroupEmergencyModePromptColumn => Columns["FKPortGroupEmergencyModePrompt"];
            public DataColumn FKConfirmPortGroupEmergencyModePromptColumn => Columns["FKConfirmPortGroupEmergencyModePrompt"];
            public DataColumn FKConfirmPortGroupNormalModePromptColumn => Columns["FKConfirmPortGroupNormalModePrompt"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn TimeoutColumn => Columns["Timeout"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_VWM_ManagementPlanRow NewtblConfig_VWM_ManagementPlanRow() => (tblConfig_VWM_ManagementPlanRow)NewRow();
            public void AddtblConfig_VWM_ManagementPlanRow(tblConfig_VWM_ManagementPlanRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_ManagementPlanRow(tblConfig_VWM_ManagementPlanRow row) => Rows.Remove(row);
            public tblConfig_VWM_ManagementPlanRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_ManagementPlanRow)Rows.Find(Pkey);
        }
        private tblConfig_VWM_ManagementPlanDataTable tabletblConfig_VWM_ManagementPlan;
        public class tblConfig_VWM_ManagementPlanRowChangeEvent : EventArgs {
            public tblConfig_VWM_ManagementPlanRowChangeEvent(tblConfig_VWM_ManagementPlanRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_ManagementPlanRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_VWM_ManagementPlanRowChangeEventHandler(object sender, tblConfig_VWM_ManagementPlanRowChangeEvent e);
        public partial class tblConfig_VWM_UPiQ_PositionPromptMappingDataTable : DSYourSiteTable<tblConfig_VWM_UPiQ_PositionPromptMappingRow> {
            public tblConfig_VWM_UPiQ_PositionPromptMappingDataTable() : base("tblConfig_VWM_UPiQ_PositionPromptMapping", "Pkey", typeof(System.Guid), "FKUPiQSettings", typeof(System.Guid), "PositionTo", typeof(int), "FKPrompt", typeof(System.Guid), "PositionFrom", typeof(int), "ModifiedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedBy", typeof(string), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_VWM_UPiQ_PositionPromptMappingDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKUPiQSettingsColumn => Columns["FKUPiQSettings"];
            public DataColumn PositionToColumn => Columns["PositionTo"];
            public DataColumn FKPromptColumn => Columns["FKPrompt"];
            public DataColumn PositionFromColumn => Columns["PositionFrom"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public tblConfig_VWM_UPiQ_PositionPromptMappingRow NewtblConfig_VWM_UPiQ_PositionPromptMappingRow() => (tblConfig_VWM_UPiQ_PositionPromptMappingRow)NewRow();
            public void AddtblConfig_VWM_UPiQ_PositionPromptMappingRow(tblConfig_VWM_UPiQ_PositionPromptMappingRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_UPiQ_PositionPromptMappingRow(tblConfig_VWM_UPiQ_PositionPromptMappingRow row) => Rows.Remove(row);
            public tblConfig_VWM_UPiQ_PositionPromptMappingRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_UPiQ_PositionPromptMappingRow)Rows.Find(Pkey);
        }
        private tblConfig_VWM_UPiQ_PositionPromptMappingDataTable tabletblConfig_VWM_UPiQ_PositionPromptMapping;
        public class tblConfig_VWM_UPiQ_PositionPromptMappingRowChangeEvent : EventArgs {
            public tblConfig_VWM_UPiQ_PositionPromptMappingRowChangeEvent(tblConfig_VWM_UPiQ_PositionPromptMappingRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_UPiQ_PositionPromptMappingRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_VWM_UPiQ_PositionPromptMappingRowChangeEventHandler(object sender, tblConfig_VWM_UPiQ_PositionPromptMappingRowChangeEvent e);
        public partial class tblConfig_VWM_UPiQ_SettingsDataTable : DSYourSiteTable<tblConfig_VWM_UPiQ_SettingsRow> {
            public tblConfig_VWM_UPiQ_SettingsDataTable() : base("tblConfig_VWM_UPiQ_Settings", "Pkey", typeof(System.Guid), "FKQueue", typeof(System.Guid), "Priority", typeof(int), "IsEnabled", typeof(bool), "IsUpdateCallerInQueuePosition", typeof(bool), "InitialDelay", typeof(long), "Frequency", typeof(long), "MinPositionToReport", typeof(int), "MaxPositionToReport", typeof(int), "IsRoundedToMinute", typeof(bool), "FKDefaultPrompt", typeof(System.Guid), "FKComputer", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedBy", typeof(string), "ModifiedOn", typeof(System.DateTime)) { }
            internal tblConfig_VWM_UPiQ_SettingsDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn PriorityColumn => Columns["Priority"];
            public DataColumn IsEnabledColumn => Columns["IsEnabled"];
            public DataColumn IsUpdateCallerInQueuePositionColumn => Columns["IsUpdateCallerInQueuePosition"];
            public DataColumn InitialDelayColumn => Columns["InitialDelay"];
            public DataColumn FrequencyColumn => Columns["Frequency"];
            public DataColumn MinPositionToReportColumn => Columns["MinPositionToReport"];
            public DataColumn MaxPositionToReportColumn => Columns["MaxPositionToReport"];
            public DataColumn IsRoundedToMinuteColumn => Columns["IsRoundedToMinute"];
            public DataColumn FKDefaultPromptColumn => Columns["FKDefaultPrompt"];
            public DataColumn FKComputerColumn => Columns["FKComputer"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public tblConfig_VWM_UPiQ_SettingsRow NewtblConfig_VWM_UPiQ_SettingsRow() => (tblConfig_VWM_UPiQ_SettingsRow)NewRow();
            public void AddtblConfig_VWM_UPiQ_SettingsRow(tblConfig_VWM_UPiQ_SettingsRow row) => Rows.Add(row);
            public void RemovetblConfig_VWM_UPiQ_SettingsRow(tblConfig_VWM_UPiQ_SettingsRow row) => Rows.Remove(row);
            public tblConfig_VWM_UPiQ_SettingsRow FindByPkey(System.Guid Pkey) => (tblConfig_VWM_UPiQ_SettingsRow)Rows.Find(Pkey);
        }
        private tblConfig_VWM_UPiQ_SettingsDataTable tabletblConfig_VWM_UPiQ_Settings;
        public class tblConfig_VWM_UPiQ_SettingsRowChangeEvent : EventArgs {
            public tblConfig_VWM_UPiQ_SettingsRowChangeEvent(tblConfig_VWM_UPiQ_SettingsRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_VWM_UPiQ_SettingsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_VWM_UPiQ_SettingsRowChangeEventHandler(object sender, tblConfig_VWM_UPiQ_SettingsRowChangeEvent e);
        public partial class tblContact_MailAddressDataTable : DSYourSiteTable<tblContact_MailAddressRow> {
            public tblContact_MailAddressDataTable() : base("tblContact_MailAddress", "Pkey", typeof(System.Guid), "RecipientMailAddress", typeof(string), "RecipientFirstName", typeof(string), "RecipientLastName", typeof(string), "FKUser", typeof(System.Guid), "FKEmployee", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblContact_MailAddressDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn RecipientMailAddressColumn => Columns["RecipientMailAddress"];
            public DataColumn RecipientFirstNameColumn => Columns["RecipientFirstName"];
            public DataColumn RecipientLastNameColumn => Columns["RecipientLastName"];
            public DataColumn FKUserColumn => Columns["FKUser"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblContact_MailAddressRow NewtblContact_MailAddressRow() => (tblContact_MailAddressRow)NewRow();
            public void AddtblContact_MailAddressRow(tblContact_MailAddressRow row) => Rows.Add(row);
            public void RemovetblContact_MailAddressRow(tblContact_MailAddressRow row) => Rows.Remove(row);
            public tblContact_MailAddressRow FindByPkey(System.Guid Pkey) => (tblContact_MailAddressRow)Rows.Find(Pkey);
        }
        private tblContact_MailAddressDataTable tabletblContact_MailAddress;
        public class tblContact_MailAddressRowChangeEvent : EventArgs {
            public tblContact_MailAddressRowChangeEvent(tblContact_MailAddressRow row, DataRowAction action) { Row = row; Action = action; }
            public tblContact_MailAddressRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblContact_MailAddressRowChangeEventHandler(object sender, tblContact_MailAddressRowChangeEvent e);
        public partial class tblContact_MailGroupDataTable : DSYourSiteTable<tblContact_MailGroupRow> {
            public tblContact_MailGroupDataTable() : base("tblContact_MailGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Description", typeof(string), "FKUser", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblContact_MailGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn FKUserColumn => Columns["FKUser"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblContact_MailGroupRow NewtblContact_MailGroupRow() => (tblContact_MailGroupRow)NewRow();
            public void AddtblContact_MailGroupRow(tblContact_MailGroupRow row) => Rows.Add(row);
            public void RemovetblContact_MailGroupRow(tblContact_MailGroupRow row) => Rows.Remove(row);
            public tblContact_MailGroupRow FindByPkey(System.Guid Pkey) => (tblContact_MailGroupRow)Rows.Find(Pkey);
        }
        private tblContact_MailGroupDataTable tabletblContact_MailGroup;
        public class tblContact_MailGroupRowChangeEvent : EventArgs {
            public tblContact_MailGroupRowChangeEvent(tblContact_MailGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblContact_MailGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblContact_MailGroupRowChangeEventHandler(object sender, tblContact_MailGroupRowChangeEvent e);
        public partial class tblContact_MailGroupMembersDataTable : DSYourSiteTable<tblContact_MailGroupMembersRow> {
            public tblContact_MailGroupMembersDataTable() : base("tblContact_MailGroupMembers", "FKContactMailGroup", typeof(System.Guid), "FKContactMailAddress", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblContact_MailGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKContactMailGroupColumn => Columns["FKContactMailGroup"];
            public DataColumn FKContactMailAddressColumn => Columns["FKContactMailAddress"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblContact_MailGroupMembersRow NewtblContact_MailGroupMembersRow() => (tblContact_MailGroupMembersRow)NewRow();
            public void AddtblContact_MailGroupMembersRow(tblContact_MailGroupMembersRow row) => Rows.Add(row);
            public void RemovetblContact_MailGroupMembersRow(tblContact_MailGroupMembersRow row) => Rows.Remove(row);
        }
        private tblContact_MailGroupMembersDataTable tabletblContact_MailGroupMembers;
        public class tblContact_MailGroupMembersRowChangeEvent : EventArgs {
            public tblContact_MailGroupMembersRowChangeEvent(tblContact_MailGroupMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public tblContact_MailGroupMembersRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblContact_MailGroupMembersRowChangeEventHandler(object sender, tblContact_MailGroupMembersRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable {
            private DataColumn columnModifiedByClientId;
            public DataColumn ModifiedByClientIdColumn => this.columnModifiedByClientId;
            private DataColumn columnUCMAPort;
            public DataColumn UCMAPortColumn => this.columnUCMAPort;
            private DataColumn columnApplicationSipAddress;
            public DataColumn ApplicationSipAddressColumn => this.columnApplicationSipAddress;
            private DataColumn columnRouterIpAddress;
            public DataColumn RouterIpAddressColumn => this.columnRouterIpAddress;
            private DataColumn columnRecordUnknownDNIS;
            public DataColumn RecordUnknownDNISColumn => this.columnRecordUnknownDNIS;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnIs24HourEnabled;
            public DataColumn Is24HourEnabledColumn => this.columnIs24HourEnabled;
            private DataColumn columnDoCreditNonAnsOutboundCalls;
            public DataColumn DoCreditNonAnsOutboundCallsColumn => this.columnDoCreditNonAnsOutboundCalls;
            private DataColumn columnFileAllACDStreamRedundantEvents;
            public DataColumn FileAllACDStreamRedundantEventsColumn => this.columnFileAllACDStreamRedundantEvents;
            private DataColumn columnFKNode;
            public DataColumn FKNodeColumn => this.columnFKNode;
            private DataColumn columnMkbDndStartOnlyAfterCallIsOver;
            public DataColumn MkbDndStartOnlyAfterCallIsOverColumn => this.columnMkbDndStartOnlyAfterCallIsOver;
            private DataColumn columnActiveDirectoryPath;
            public DataColumn ActiveDirectoryPathColumn => this.columnActiveDirectoryPath;
            private DataColumn columnActiveDirectoryOrganizationalUnit;
            public DataColumn ActiveDirectoryOrganizationalUnitColumn => this.columnActiveDirectoryOrganizationalUnit;
            private DataColumn columnActiveDirectoryUsername;
            public DataColumn ActiveDirectoryUsernameColumn => this.columnActiveDirectoryUsername;
            private DataColumn columnActiveDirectoryPassword;
            public DataColumn ActiveDirectoryPasswordColumn => this.columnActiveDirectoryPassword;
            private DataColumn columnActiveDirectoryDomain;
            public DataColumn ActiveDirectoryDomainColumn => this.columnActiveDirectoryDomain;
            private DataColumn columnGRUU;
            public DataColumn GRUUColumn => this.columnGRUU;
            private DataColumn columnPort;
            public DataColumn PortColumn => this.columnPort;
            private DataColumn columnRoutable;
            public DataColumn RoutableColumn => this.columnRoutable;
            private DataColumn columnTrustedserviceDN;
            public DataColumn TrustedserviceDNColumn => this.columnTrustedserviceDN;
            private DataColumn columnTrustedServiceType;
            public DataColumn TrustedServiceTypeColumn => this.columnTrustedServiceType;
            private DataColumn columnServerVersion;
            public DataColumn ServerVersionColumn => this.columnServerVersion;
            private DataColumn columnOCSPresenceBusyEnabled;
            public DataColumn OCSPresenceBusyEnabledColumn => this.columnOCSPresenceBusyEnabled;
            private DataColumn columnOCSPresenceBusyCode;
            public DataColumn OCSPresenceBusyCodeColumn => this.columnOCSPresenceBusyCode;
            private DataColumn columnOCSPresenceDNDEnabled;
            public DataColumn OCSPresenceDNDEnabledColumn => this.columnOCSPresenceDNDEnabled;
            private DataColumn columnOCSPresenceDNDCode;
            public DataColumn OCSPresenceDNDCodeColumn => this.columnOCSPresenceDNDCode;
            private DataColumn columnCommunicatorClientPort;
            public DataColumn CommunicatorClientPortColumn => this.columnCommunicatorClientPort;
            private DataColumn columnCallContextURL;
            public DataColumn CallContextURLColumn => this.columnCallContextURL;
            private DataColumn columnCalcRingState;
            public DataColumn CalcRingStateColumn => this.columnCalcRingState;
            private DataColumn columnPoolDN;
            public DataColumn PoolDNColumn => this.columnPoolDN;
            private DataColumn columnPoolFQDN;
            public DataColumn PoolFQDNColumn => this.columnPoolFQDN;
            private DataColumn columnPoolType;
            public DataColumn PoolTypeColumn => this.columnPoolType;
            private DataColumn columnDomainFQDN;
            public DataColumn DomainFQDNColumn => this.columnDomainFQDN;
            private DataColumn columnApplicationId;
            public DataColumn ApplicationIdColumn => this.columnApplicationId;
            private DataColumn columnApplicationUri;
            public DataColumn ApplicationUriColumn => this.columnApplicationUri;
            private DataColumn columnApplicationEnabled;
            public DataColumn ApplicationEnabledColumn => this.columnApplicationEnabled;
            private DataColumn columnApplicationMarkedCritical;
            public DataColumn ApplicationMarkedCriticalColumn => this.columnApplicationMarkedCritical;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnCreatedByClientId;
            public DataColumn CreatedByClientIdColumn => this.columnCreatedByClientId;
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable() { this.TableName = "tblEnterpriseConfig_Node_Attributes_OCSFrontEnd"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            public int Count => this.Rows.Count;
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow this[int index] => (tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)this.Rows[index];
        }
        private tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd;
        public class tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent(tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_OCSMediationRow> {
            public tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable() : base("tblEnterpriseConfig_Node_Attributes_OCSMediation", "Pkey", typeof(System.Guid), "Name", typeof(string), "FKFrontEnd", typeof(System.Guid), "FQDNFullyQualifiedDomainName", typeof(string), "GatewayListeningAddress", typeof(string), "GatewayListeningPort", typeof(int), "GatewayNextHopAddress", typeof(string), "GatewayNextHopPort", typeof(int), "MediaPortRangeFrom", typeof(int), "MediaPortRangeTo", typeof(int), "ProxyListeningAddress", typeof(string), "ProxyListeningPort", typeof(int), "ProxyNextHopAddress", typeof(string), "ProxyNextHopPort", typeof(int), "FQDN", typeof(string), "MediationServerDN", typeof(string), "InstanceID", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn FKFrontEndColumn => Columns["FKFrontEnd"];
            public DataColumn FQDNFullyQualifiedDomainNameColumn => Columns["FQDNFullyQualifiedDomainName"];
            public DataColumn GatewayListeningAddressColumn => Columns["GatewayListeningAddress"];
            public DataColumn GatewayListeningPortColumn => Columns["GatewayListeningPort"];
            public DataColumn GatewayNextHopAddressColumn => Columns["GatewayNextHopAddress"];
            public DataColumn GatewayNextHopPortColumn => Columns["GatewayNextHopPort"];
            public DataColumn MediaPortRangeFromColumn => Columns["MediaPortRangeFrom"];
            public DataColumn MediaPortRangeToColumn => Columns["MediaPortRangeTo"];
            public DataColumn ProxyListeningAddressColumn => Columns["ProxyListeningAddress"];
            public DataColumn ProxyListeningPortColumn => Columns["ProxyListeningPort"];
            public DataColumn ProxyNextHopAddressColumn => Columns["ProxyNextHopAddress"];
            public DataColumn ProxyNextHopPortColumn => Columns["ProxyNextHopPort"];
            public DataColumn FQDNColumn => Columns["FQDN"];
            public DataColumn MediationServerDNColumn => Columns["MediationServerDN"];
            public DataColumn InstanceIDColumn => Columns["InstanceID"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Node_Attributes_OCSMediationRow NewtblEnterpriseConfig_Node_Attributes_OCSMediationRow() => (tblEnterpriseConfig_Node_Attributes_OCSMediationRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_OCSMediationRow(tblEnterpriseConfig_Node_Attributes_OCSMediationRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_OCSMediationRow(tblEnterpriseConfig_Node_Attributes_OCSMediationRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_OCSMediationRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_OCSMediationRow)Rows.Find(Pkey);
        }
        private tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable tabletblEnterpriseConfig_Node_Attributes_OCSMediation;
        public class tblEnterpriseConfig_Node_Attributes_OCSMediationRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_OCSMediationRowChangeEvent(tblEnterpriseConfig_Node_Attributes_OCSMediationRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_OCSMediationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_OCSMediationRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_OCSMediationRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_Attributes_iQueueDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_iQueueRow> {
            public tblEnterpriseConfig_Node_Attributes_iQueueDataTable() : base("tblEnterpriseConfig_Node_Attributes_iQueue", "Pkey", typeof(System.Guid), "IsSMDRTraceEnabled", typeof(bool), "FKNode", typeof(System.Guid), "FullWebSiteAddress", typeof(string), "SMDRCollectionSettings", typeof(string), "ACDCollectionSettings", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_iQueueDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsSMDRTraceEnabledColumn => Columns["IsSMDRTraceEnabled"];
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn FullWebSiteAddressColumn => Columns["FullWebSiteAddress"];
            public DataColumn SMDRCollectionSettingsColumn => Columns["SMDRCollectionSettings"];
            public DataColumn ACDCollectionSettingsColumn => Columns["ACDCollectionSettings"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Node_Attributes_iQueueRow NewtblEnterpriseConfig_Node_Attributes_iQueueRow() => (tblEnterpriseConfig_Node_Attributes_iQueueRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_iQueueRow(tblEnterpriseConfig_Node_Attributes_iQueueRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_iQueueRow(tblEnterpriseConfig_Node_Attributes_iQueueRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_iQueueRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_iQueueRow)Rows.Find(Pkey);
        }
        private tblEnterpriseConfig_Node_Attributes_iQueueDataTable tabletblEnterpriseConfig_Node_Attributes_iQueue;
        public class tblEnterpriseConfig_Node_Attributes_iQueueRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_Attributes_iQueueRowChangeEvent(tblEnterpriseConfig_Node_Attributes_iQueueRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_Attributes_iQueueRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_Attributes_iQueueRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_Attributes_iQueueRowChangeEvent e);
        public partial class tblEnterpriseConfig_Node_AlarmRulesRow : DataRow {
            internal tblEnterpriseConfig_Node_AlarmRulesRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblEnterpriseConfig_Node_AlarmRulesDataTable : DSYourSiteTable<tblEnterpriseConfig_Node_AlarmRulesRow> {
            public tblEnterpriseConfig_Node_AlarmRulesDataTable() : base("tblEnterpriseConfig_Node_AlarmRules") { }
            internal tblEnterpriseConfig_Node_AlarmRulesDataTable(DataTable table) : base(table) { }
        }
        private tblEnterpriseConfig_Node_AlarmRulesDataTable tabletblEnterpriseConfig_Node_AlarmRules;
        public class tblEnterpriseConfig_Node_AlarmRulesRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_Node_AlarmRulesRowChangeEvent(tblEnterpriseConfig_Node_AlarmRulesRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_Node_AlarmRulesRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_Node_AlarmRulesRowChangeEventHandler(object sender, tblEnterpriseConfig_Node_AlarmRulesRowChangeEvent e);
        public partial class tblConfig_Attributes_Fax_AgentGroupRow : DataRow {
            internal tblConfig_Attributes_Fax_AgentGroupRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblConfig_Attributes_Fax_AgentGroupDataTable : DSYourSiteTable<tblConfig_Attributes_Fax_AgentGroupRow> {
            public tblConfig_Attributes_Fax_AgentGroupDataTable() : base("tblConfig_Attributes_Fax_AgentGroup") { }
            internal tblConfig_Attributes_Fax_AgentGroupDataTable(DataTable table) : base(table) { }
        }
        private tblConfig_Attributes_Fax_AgentGroupDataTable tabletblConfig_Attributes_Fax_AgentGroup;
        public class tblConfig_Attributes_Fax_AgentGroupRowChangeEvent : EventArgs {
            public tblConfig_Attributes_Fax_AgentGroupRowChangeEvent(tblConfig_Attributes_Fax_AgentGroupRow row, DataRowAction action) { Row = row; Action = action; }
            public tblConfig_Attributes_Fax_AgentGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblConfig_Attributes_Fax_AgentGroupRowChangeEventHandler(object sender, tblConfig_Attributes_Fax_AgentGroupRowChangeEvent e);
        public tblConfig_AccountCodeDataTable tblConfig_AccountCode => this.tabletblConfig_AccountCode;
        public tblConfig_AgentDataTable tblConfig_Agent => this.tabletblConfig_Agent;
        public tblConfig_AgentGroupDataTable tblConfig_AgentGroup => this.tabletblConfig_AgentGroup;
        public tblConfig_AgentGroupMembersDataTable tblConfig_AgentGroupMembers => this.tabletblConfig_AgentGroupMembers;
        public tblConfig_ANIDataTable tblConfig_ANI => this.tabletblConfig_ANI;
        public tblConfig_Attributes_6150_EmployeeDataTable tblConfig_Attributes_6150_Employee => this.tabletblConfig_Attributes_6150_Employee;
        public tblConfig_Attributes_Chat_QueueDataTable tblConfig_Attributes_Chat_Queue => this.tabletblConfig_Attributes_Chat_Queue;
        public tblConfig_Attributes_Exchange_AgentGroupDataTable tblConfig_Attributes_Exchange_AgentGroup => this.tabletblConfig_Attributes_Exchange_AgentGroup;
        public tblConfig_Attributes_Exchange_QueueDataTable tblConfig_Attributes_Exchange_Queue => this.tabletblConfig_Attributes_Exchange_Queue;
        public tblConfig_Attributes_OpenMedia_QueueDataTable tblConfig_Attributes_OpenMedia_Queue => this.tabletblConfig_Attributes_OpenMedia_Queue;
        public tblConfig_Attributes_SMS_AgentGroupDataTable tblConfig_Attributes_SMS_AgentGroup => this.tabletblConfig_Attributes_SMS_AgentGroup;
        public tblConfig_Attributes_SMS_QueueDataTable tblConfig_Attributes_SMS_Queue => this.tabletblConfig_Attributes_SMS_Queue;
        public tblConfig_Attributes_Mitai_QueueDataTable tblConfig_Attributes_Mitai_Queue => this.tabletblConfig_Attributes_Mitai_Queue;
        public tblConfig_Attributes_User_EmployeeDataTable tblConfig_Attributes_User_Employee => this.tabletblConfig_Attributes_User_Employee;
        public tblConfig_DNISDataTable tblConfig_DNIS => this.tabletblConfig_DNIS;
        public tblConfig_DNISGroupDataTable tblConfig_DNISGroup => this.tabletblConfig_DNISGroup;
        public tblConfig_DNISGroupMembersDataTable tblConfig_DNISGroupMembers => this.tabletblConfig_DNISGroupMembers;
        public tblConfig_EmployeeDataTable tblConfig_Employee => this.tabletblConfig_Employee;
        public tblConfig_EmployeeExtensionMembersDataTable tblConfig_EmployeeExtensionMembers => this.tabletblConfig_EmployeeExtensionMembers;
        public tblConfig_EmployeeGroupDataTable tblConfig_EmployeeGroup => this.tabletblConfig_EmployeeGroup;
        public tblConfig_EmployeeGroupMembersDataTable tblConfig_EmployeeGroupMembers => this.tabletblConfig_EmployeeGroupMembers;
        public tblConfig_Exchange_ResponseDataTable tblConfig_Exchange_Response => this.tabletblConfig_Exchange_Response;
        public tblConfig_ExtensionDataTable tblConfig_Extension => this.tabletblConfig_Extension;
        public tblConfig_ExtensionGroupDataTable tblConfig_ExtensionGroup => this.tabletblConfig_ExtensionGroup;
        public tblConfig_ExtensionGroupMembersDataTable tblConfig_ExtensionGroupMembers => this.tabletblConfig_ExtensionGroupMembers;
        public tblConfig_GatewayMediaServerDataTable tblConfig_GatewayMediaServer => this.tabletblConfig_GatewayMediaServer;
        public tblConfig_IQueueActionDataTable tblConfig_IQueueAction => this.tabletblConfig_IQueueAction;
        public tblConfig_IQueueActionGroupDataTable tblConfig_IQueueActionGroup => this.tabletblConfig_IQueueActionGroup;
        public tblConfig_IQueueActionGroupMembersDataTable tblConfig_IQueueActionGroupMembers => this.tabletblConfig_IQueueActionGroupMembers;
        public tblConfig_IQueueExitReasonDataTable tblConfig_IQueueExitReason => this.tabletblConfig_IQueueExitReason;
        public tblConfig_IQueueVoiceCallbackQueueDataTable tblConfig_IQueueVoiceCallbackQueue => this.tabletblConfig_IQueueVoiceCallbackQueue;
        public tblConfig_IQueueVoiceCallbackQueueGroupDataTable tblConfig_IQueueVoiceCallbackQueueGroup => this.tabletblConfig_IQueueVoiceCallbackQueueGroup;
        public tblConfig_IQueueVoiceCallbackQueueGroupMembersDataTable tblConfig_IQueueVoiceCallbackQueueGroupMembers => this.tabletblConfig_IQueueVoiceCallbackQueueGroupMembers;
        public tblConfig_IQueueWebCallbackQueueDataTable tblConfig_IQueueWebCallbackQueue => this.tabletblConfig_IQueueWebCallbackQueue;
        public tblConfig_IQueueWebCallbackQueueGroupDataTable tblConfig_IQueueWebCallbackQueueGroup => this.tabletblConfig_IQueueWebCallbackQueueGroup;
        public tblConfig_IQueueWebCallbackQueueGroupMembersDataTable tblConfig_IQueueWebCallbackQueueGroupMembers => this.tabletblConfig_IQueueWebCallbackQueueGroupMembers;
        public tblConfig_MakeBusyReasonCodeDataTable tblConfig_MakeBusyReasonCode => this.tabletblConfig_MakeBusyReasonCode;
        public tblConfig_QueueDataTable tblConfig_Queue => this.tabletblConfig_Queue;
        public tblConfig_RingGroupPropertiesDataTable tblConfig_RingGroupProperties => this.tabletblConfig_RingGroupProperties;
        public tblConfig_QueueAgentGroupMembersDataTable tblConfig_QueueAgentGroupMembers => this.tabletblConfig_QueueAgentGroupMembers;
        public tblConfig_QueueControlPlanDataTable tblConfig_QueueControlPlan => this.tabletblConfig_QueueControlPlan;
        public tblConfig_QueueControlPlan_DecisionTreeDataTable tblConfig_QueueControlPlan_DecisionTree => this.tabletblConfig_QueueControlPlan_DecisionTree;
        public tblConfig_QueueGroupDataTable tblConfig_QueueGroup => this.tabletblConfig_QueueGroup;
        public tblConfig_QueueGroupMembersDataTable tblConfig_QueueGroupMembers => this.tabletblConfig_QueueGroupMembers;
        public tblConfig_QueueSpectrumsDataTable tblConfig_QueueSpectrums => this.tabletblConfig_QueueSpectrums;
        public tblConfig_ScheduleDataTable tblConfig_Schedule => this.tabletblConfig_Schedule;
        public tblConfig_Schedule_ExclusionDaysDataTable tblConfig_Schedule_ExclusionDays => this.tabletblConfig_Schedule_ExclusionDays;
        public tblConfig_Schedule_ExclusionDaysListDataTable tblConfig_Schedule_ExclusionDaysList => this.tabletblConfig_Schedule_ExclusionDaysList;
        public tblConfig_TeamDataTable tblConfig_Team => this.tabletblConfig_Team;
        public tblConfig_TeamAgentGroupMembersDataTable tblConfig_TeamAgentGroupMembers => this.tabletblConfig_TeamAgentGroupMembers;
        public tblConfig_TrunkDataTable tblConfig_Trunk => this.tabletblConfig_Trunk;
        public tblConfig_TrunkGroupDataTable tblConfig_TrunkGroup => this.tabletblConfig_TrunkGroup;
        public tblConfig_TrunkGroupMembersDataTable tblConfig_TrunkGroupMembers => this.tabletblConfig_TrunkGroupMembers;
        public tblConfig_CA_SubscriberDataTable tblConfig_CA_Subscriber => this.tabletblConfig_CA_Subscriber;
        public tblConfig_CA_SubscriberAccountCodeMembersDataTable tblConfig_CA_SubscriberAccountCodeMembers => this.tabletblConfig_CA_SubscriberAccountCodeMembers;
        public tblConfig_CA_SubscriberExtensionMembersDataTable tblConfig_CA_SubscriberExtensionMembers => this.tabletblConfig_CA_SubscriberExtensionMembers;
        public tblConfig_CA_SubscriberGroupDataTable tblConfig_CA_SubscriberGroup => this.tabletblConfig_CA_SubscriberGroup;
        public tblConfig_CA_SubscriberPlanDataTable tblConfig_CA_SubscriberPlan => this.tabletblConfig_CA_SubscriberPlan;
        public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members => this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members;
        public tblConfig_CA_SubscriberPlanDNISRatesDataTable tblConfig_CA_SubscriberPlanDNISRates => this.tabletblConfig_CA_SubscriberPlanDNISRates;
        public tblConfig_CA_BillingPeriodOptionDataTable tblConfig_CA_BillingPeriodOption => this.tabletblConfig_CA_BillingPeriodOption;
        public tblConfig_CA_CallTypeDataTable tblConfig_CA_CallType => this.tabletblConfig_CA_CallType;
        public tblConfig_CA_CarrierPlanDataTable tblConfig_CA_CarrierPlan => this.tabletblConfig_CA_CarrierPlan;
        public tblConfig_CA_CarrierPlanDNISRatesDataTable tblConfig_CA_CarrierPlanDNISRates => this.tabletblConfig_CA_CarrierPlanDNISRates;
        public tblConfig_CA_DigitPatternsDataTable tblConfig_CA_DigitPatterns => this.tabletblConfig_CA_DigitPatterns;
        public tblConfig_DNDReasonCodeDataTable tblConfig_DNDReasonCode => this.tabletblConfig_DNDReasonCode;
        public tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable tblConfig_CA_DigitPatterns_SubscriberRate_Members => this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members;
        public tblConfig_CA_PhoneNumberGroupDataTable tblConfig_CA_PhoneNumberGroup => this.tabletblConfig_CA_PhoneNumberGroup;
        public tblConfig_CA_PhoneNumberGroupMembersDataTable tblConfig_CA_PhoneNumberGroupMembers => this.tabletblConfig_CA_PhoneNumberGroupMembers;
        public tblConfig_CA_RateDataTable tblConfig_CA_Rate => this.tabletblConfig_CA_Rate;
        public tblConfig_CA_ChargeBandDataTable tblConfig_CA_ChargeBand => this.tabletblConfig_CA_ChargeBand;
        public tblCCS_RecurrenceDataTable tblCCS_Recurrence => this.tabletblCCS_Recurrence;
        public tblConfig_CA_SubscriberGroup_MembersDataTable tblConfig_CA_SubscriberGroup_Members => this.tabletblConfig_CA_SubscriberGroup_Members;
        public tblConfig_QueueAnnouncementDataTable tblConfig_QueueAnnouncement => this.tabletblConfig_QueueAnnouncement;
        public tblConfig_RecordedAnnouncementDataTable tblConfig_RecordedAnnouncement => this.tabletblConfig_RecordedAnnouncement;
        public tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable tblConfig_QueueAnnouncement_RecordedAnnouncement => this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement;
        public tblEnterprise_ClusterNameDataTable tblEnterprise_ClusterName => this.tabletblEnterprise_ClusterName;
        public tblEnterprise_ComputerDataTable tblEnterprise_Computer => this.tabletblEnterprise_Computer;
        public tblEnterpriseConfig_EnterpriseDataTable tblEnterpriseConfig_Enterprise => this.tabletblEnterpriseConfig_Enterprise;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI => this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        public tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tblEnterpriseConfig_Node_Attributes_Exchange => this.tabletblEnterpriseConfig_Node_Attributes_Exchange;
        public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer => this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer;
        public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer => this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer;
        public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer => this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer;
        public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer => this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer;
        public tblConfig_SmsProviderDataTable tblConfig_SmsProvider => this.tabletblConfig_SmsProvider;
        public tblEnterpriseConfig_Node_Attributes_SX200DataTable tblEnterpriseConfig_Node_Attributes_SX200 => this.tabletblEnterpriseConfig_Node_Attributes_SX200;
        public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tblEnterpriseConfig_Node_Attributes_SX2000ACD => this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tblEnterpriseConfig_Node_Attributes_SX2000MiTAI => this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        public tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable tblEnterpriseConfig_Node_Attributes_SX2000UCD => this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD;
        public tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tblEnterpriseConfig_Node_Attributes_SX200RT => this.tabletblEnterpriseConfig_Node_Attributes_SX200RT;
        public tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tblEnterpriseConfig_Node_Attributes_Callator5000 => this.tabletblEnterpriseConfig_Node_Attributes_Callator5000;
        public tblEnterpriseConfig_SiteDataTable tblEnterpriseConfig_Site => this.tabletblEnterpriseConfig_Site;
        public tblEnterpriseConfig_Site_PriorityDataTable tblEnterpriseConfig_Site_Priority => this.tabletblEnterpriseConfig_Site_Priority;
        public tblEnterpriseConfig_Site_SpeechDataTable tblEnterpriseConfig_Site_Speech => this.tabletblEnterpriseConfig_Site_Speech;
        public tblEnterpriseConfig_Site_TTSVoiceDataTable tblEnterpriseConfig_Site_TTSVoice => this.tabletblEnterpriseConfig_Site_TTSVoice;
        public tblLookup_AuditCallsDataTable tblLookup_AuditCalls => this.tabletblLookup_AuditCalls;
        public tblLookup_CountryDataTable tblLookup_Country => this.tabletblLookup_Country;
        public tblLookup_NodeTypeDataTable tblLookup_NodeType => this.tabletblLookup_NodeType;
        public tblLookup_TimeIntervalDataTable tblLookup_TimeInterval => this.tabletblLookup_TimeInterval;
        public tblSmtpServersDataTable tblSmtpServers => this.tabletblSmtpServers;
        public tblConfig_AccountCodeGroupDataTable tblConfig_AccountCodeGroup => this.tabletblConfig_AccountCodeGroup;
        public tblConfig_AccountCodeGroupMembersDataTable tblConfig_AccountCodeGroupMembers => this.tabletblConfig_AccountCodeGroupMembers;
        public tblConfig_ContactDataTable tblConfig_Contact => this.tabletblConfig_Contact;
        public tblConfig_ContactGroupMembersDataTable tblConfig_ContactGroupMembers => this.tabletblConfig_ContactGroupMembers;
        public tblConfig_ContactGroupDataTable tblConfig_ContactGroup => this.tabletblConfig_ContactGroup;
        public tblConfig_COSDataTable tblConfig_COS => this.tabletblConfig_COS;
        public tblConfig_CORDataTable tblConfig_COR => this.tabletblConfig_COR;
        public tblConfig_SystemOptionsDataTable tblConfig_SystemOptions => this.tabletblConfig_SystemOptions;
        public tblConfig_SMDROptionsDataTable tblConfig_SMDROptions => this.tabletblConfig_SMDROptions;
        public tblConfig_DeleteTrackingDataTable tblConfig_DeleteTracking => this.tabletblConfig_DeleteTracking;
        public tblCCS_ScheduleDataTable tblCCS_Schedule => this.tabletblCCS_Schedule;
        public tblCCS_EmployeeSchedulingProfileDataTable tblCCS_EmployeeSchedulingProfile => this.tabletblCCS_EmployeeSchedulingProfile;
        public tblCCS_EmployeePayrollDataTable tblCCS_EmployeePayroll => this.tabletblCCS_EmployeePayroll;
        public tblCCS_ScheduleEmployeeRelationDataTable tblCCS_ScheduleEmployeeRelation => this.tabletblCCS_ScheduleEmployeeRelation;
        public tblSecurity_RoleDataTable tblSecurity_Role => this.tabletblSecurity_Role;
        public tblConfig_QueueCondition_DecisionTreeDataTable tblConfig_QueueCondition_DecisionTree => this.tabletblConfig_QueueCondition_DecisionTree;
        public tblConfig_Attributes_User_PreferencesDataTable tblConfig_Attributes_User_Preferences => this.tabletblConfig_Attributes_User_Preferences;
        public tblConfig_CountryDataTable tblConfig_Country => this.tabletblConfig_Country;
        public tblConfig_CountryPrefixDataTable tblConfig_CountryPrefix => this.tabletblConfig_CountryPrefix;
        public tblConfig_VWM_CallflowDataTable tblConfig_VWM_Callflow => this.tabletblConfig_VWM_Callflow;
        public tblConfig_VWM_PortGroupsDataTable tblConfig_VWM_PortGroups => this.tabletblConfig_VWM_PortGroups;
        public tblConfig_VWM_SubroutineDataTable tblConfig_VWM_Subroutine => this.tabletblConfig_VWM_Subroutine;
        public tblConfig_VWM_PromptMembersDataTable tblConfig_VWM_PromptMembers => this.tabletblConfig_VWM_PromptMembers;
        public tblConfig_VWM_PromptsDataTable tblConfig_VWM_Prompts => this.tabletblConfig_VWM_Prompts;
        public tblConfig_VWM_Rules_RoutingRulesDataTable tblConfig_VWM_Rules_RoutingRules => this.tabletblConfig_VWM_Rules_RoutingRules;
        public tblConfig_VWM_RulesDataTable tblConfig_VWM_Rules => this.tabletblConfig_VWM_Rules;
        public tblConfig_VWM_Rules_VariablesDataTable tblConfig_VWM_Rules_Variables => this.tabletblConfig_VWM_Rules_Variables;
        public tblConfig_VWM_VariablesDataTable tblConfig_VWM_Variables => this.tabletblConfig_VWM_Variables;
        public tblConfig_PlayListDataTable tblConfig_PlayList => this.tabletblConfig_PlayList;
        public tblConfig_PlayListComputerMembersDataTable tblConfig_PlayListComputerMembers => this.tabletblConfig_PlayListComputerMembers;
        public tblConfig_PlayListQueueMembersDataTable tblConfig_PlayListQueueMembers => this.tabletblConfig_PlayListQueueMembers;
        public tblConfig_PlayListSongMembersDataTable tblConfig_PlayListSongMembers => this.tabletblConfig_PlayListSongMembers;
        public tblConfig_SongDataTable tblConfig_Song => this.tabletblConfig_Song;
        public tblConfig_HuntGroupDataTable tblConfig_HuntGroup => this.tabletblConfig_HuntGroup;
        public tblConfig_HuntGroupMembersDataTable tblConfig_HuntGroupMembers => this.tabletblConfig_HuntGroupMembers;
        public tblCCS_HolidayDataTable tblCCS_Holiday => this.tabletblCCS_Holiday;
        public tblConfig_VWM_CallbackGlobalPropertiesDataTable tblConfig_VWM_CallbackGlobalProperties => this.tabletblConfig_VWM_CallbackGlobalProperties;
        public tblConfig_VWM_DBConnectionDataTable tblConfig_VWM_DBConnection => this.tabletblConfig_VWM_DBConnection;
        public ApplicationConfigurationSettingsDataTable ApplicationConfigurationSettings => this.tableApplicationConfigurationSettings;
        public tblConfig_VWM_ConditionBranchesDataTable tblConfig_VWM_ConditionBranches => this.tabletblConfig_VWM_ConditionBranches;
        public tblConfig_VWM_CallflowSubroutineMembersDataTable tblConfig_VWM_CallflowSubroutineMembers => this.tabletblConfig_VWM_CallflowSubroutineMembers;
        public tblConfig_WorkLoadDataTable tblConfig_WorkLoad => this.tabletblConfig_WorkLoad;
        public tblConfig_WorkLoadMediaTypeDataTable tblConfig_WorkLoadMediaType => this.tabletblConfig_WorkLoadMediaType;
        public tblEnterpriseConfig_NodeMembersDataTable tblEnterpriseConfig_NodeMembers => this.tabletblEnterpriseConfig_NodeMembers;
        public tblEnterpriseConfig_EndpointDataTable tblEnterpriseConfig_Endpoint => this.tabletblEnterpriseConfig_Endpoint;
        public tblEnterpriseConfig_SIPEndpointDataTable tblEnterpriseConfig_SIPEndpoint => this.tabletblEnterpriseConfig_SIPEndpoint;
        public tblConfig_AgentPreannounceDataTable tblConfig_AgentPreannounce => this.tabletblConfig_AgentPreannounce;
        public tblEnterpriseConfig_Node_Attributes_SIPDataTable tblEnterpriseConfig_Node_Attributes_SIP => this.tabletblEnterpriseConfig_Node_Attributes_SIP;
        public tblEnterprise_GatewayDataTable tblEnterprise_Gateway => this.tabletblEnterprise_Gateway;
        public tblConfig_WarningReasonDataTable tblConfig_WarningReason => this.tabletblConfig_WarningReason;
        public tblConfig_ScoringStopTermDataTable tblConfig_ScoringStopTerm => this.tabletblConfig_ScoringStopTerm;
        public tblConfig_AlarmConfigDataTable tblConfig_AlarmConfig => this.tabletblConfig_AlarmConfig;
        public tblConfig_AlarmConfigItemsDataTable tblConfig_AlarmConfigItems => this.tabletblConfig_AlarmConfigItems;
        public tblConfig_AlarmSharingDataTable tblConfig_AlarmSharing => this.tabletblConfig_AlarmSharing;
        public tblConfig_AlarmStatusDataTable tblConfig_AlarmStatus => this.tabletblConfig_AlarmStatus;
        public tblLookup_AlarmFieldsByDeviceTypeDataTable tblLookup_AlarmFieldsByDeviceType => this.tabletblLookup_AlarmFieldsByDeviceType;
        public tblConfig_Attributes_Fax_QueueDataTable tblConfig_Attributes_Fax_Queue => this.tabletblConfig_Attributes_Fax_Queue;
        public tblConfig_Attributes_OCS_QueueDataTable tblConfig_Attributes_OCS_Queue => this.tabletblConfig_Attributes_OCS_Queue;
        public tblConfig_MusicOnHoldDataTable tblConfig_MusicOnHold => this.tabletblConfig_MusicOnHold;
        public tblConfig_OCSACDPresenceStateDataTable tblConfig_OCSACDPresenceState => this.tabletblConfig_OCSACDPresenceState;
        public tblConfig_VWM_CallbackPlanDataTable tblConfig_VWM_CallbackPlan => this.tabletblConfig_VWM_CallbackPlan;
        public tblConfig_VWM_ManagementPlanDataTable tblConfig_VWM_ManagementPlan => this.tabletblConfig_VWM_ManagementPlan;
        public tblConfig_VWM_UPiQ_PositionPromptMappingDataTable tblConfig_VWM_UPiQ_PositionPromptMapping => this.tabletblConfig_VWM_UPiQ_PositionPromptMapping;
        public tblConfig_VWM_UPiQ_SettingsDataTable tblConfig_VWM_UPiQ_Settings => this.tabletblConfig_VWM_UPiQ_Settings;
        public tblContact_MailAddressDataTable tblContact_MailAddress => this.tabletblContact_MailAddress;
        public tblContact_MailGroupDataTable tblContact_MailGroup => this.tabletblContact_MailGroup;
        public tblContact_MailGroupMembersDataTable tblContact_MailGroupMembers => this.tabletblContact_MailGroupMembers;
        public tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable tblEnterpriseConfig_Node_Attributes_OCSFrontEnd => this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd;
        public tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable tblEnterpriseConfig_Node_Attributes_OCSMediation => this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation;
        public tblEnterpriseConfig_Node_Attributes_iQueueDataTable tblEnterpriseConfig_Node_Attributes_iQueue => this.tabletblEnterpriseConfig_Node_Attributes_iQueue;
        public tblEnterpriseConfig_Node_AlarmRulesDataTable tblEnterpriseConfig_Node_AlarmRules => this.tabletblEnterpriseConfig_Node_AlarmRules;
        public tblConfig_Attributes_Fax_AgentGroupDataTable tblConfig_Attributes_Fax_AgentGroup => this.tabletblConfig_Attributes_Fax_AgentGroup;
        private void InitClass() {
            this.DataSetName = "DSYourSite";
            base.Tables.Add(this.tabletblConfig_AccountCode = new tblConfig_AccountCodeDataTable());
            base.Tables.Add(this.tabletblConfig_Agent = new tblConfig_AgentDataTable());
            base.Tables.Add(this.tabletblConfig_AgentGroup = new tblConfig_AgentGroupDataTable());
            base.Tables.Add(this.tabletblConfig_AgentGroupMembers = new tblConfig_AgentGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_ANI = new tblConfig_ANIDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_6150_Employee = new tblConfig_Attributes_6150_EmployeeDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Chat_Queue = new tblConfig_Attributes_Chat_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Exchange_AgentGroup = new tblConfig_Attributes_Exchange_AgentGroupDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Exchange_Queue = new tblConfig_Attributes_Exchange_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_OpenMedia_Queue = new tblConfig_Attributes_OpenMedia_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_SMS_AgentGroup = new tblConfig_Attributes_SMS_AgentGroupDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_SMS_Queue = new tblConfig_Attributes_SMS_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Mitai_Queue = new tblConfig_Attributes_Mitai_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_User_Employee = new tblConfig_Attributes_User_EmployeeDataTable());
            base.Tables.Add(this.tabletblConfig_DNIS = new tblConfig_DNISDataTable());
            base.Tables.Add(this.tabletblConfig_DNISGroup = new tblConfig_DNISGroupDataTable());
            base.Tables.Add(this.tabletblConfig_DNISGroupMembers = new tblConfig_DNISGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_Employee = new tblConfig_EmployeeDataTable());
            base.Tables.Add(this.tabletblConfig_EmployeeExtensionMembers = new tblConfig_EmployeeExtensionMembersDataTable());
            base.Tables.Add(this.tabletblConfig_EmployeeGroup = new tblConfig_EmployeeGroupDataTable());
            base.Tables.Add(this.tabletblConfig_EmployeeGroupMembers = new tblConfig_EmployeeGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_Exchange_Response = new tblConfig_Exchange_ResponseDataTable());
            base.Tables.Add(this.tabletblConfig_Extension = new tblConfig_ExtensionDataTable());
            base.Tables.Add(this.tabletblConfig_ExtensionGroup = new tblConfig_ExtensionGroupDataTable());
            base.Tables.Add(this.tabletblConfig_ExtensionGroupMembers = new tblConfig_ExtensionGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_GatewayMediaServer = new tblConfig_GatewayMediaServerDataTable());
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
            base.Tables.Add(this.tabletblConfig_MakeBusyReasonCode = new tblConfig_MakeBusyReasonCodeDataTable());
            base.Tables.Add(this.tabletblConfig_Queue = new tblConfig_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_RingGroupProperties = new tblConfig_RingGroupPropertiesDataTable());
            base.Tables.Add(this.tabletblConfig_QueueAgentGroupMembers = new tblConfig_QueueAgentGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_QueueControlPlan = new tblConfig_QueueControlPlanDataTable());
            base.Tables.Add(this.tabletblConfig_QueueControlPlan_DecisionTree = new tblConfig_QueueControlPlan_DecisionTreeDataTable());
            base.Tables.Add(this.tabletblConfig_QueueGroup = new tblConfig_QueueGroupDataTable());
            base.Tables.Add(this.tabletblConfig_QueueGroupMembers = new tblConfig_QueueGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_QueueSpectrums = new tblConfig_QueueSpectrumsDataTable());
            base.Tables.Add(this.tabletblConfig_Schedule = new tblConfig_ScheduleDataTable());
            base.Tables.Add(this.tabletblConfig_Schedule_ExclusionDays = new tblConfig_Schedule_ExclusionDaysDataTable());
            base.Tables.Add(this.tabletblConfig_Schedule_ExclusionDaysList = new tblConfig_Schedule_ExclusionDaysListDataTable());
            base.Tables.Add(this.tabletblConfig_Team = new tblConfig_TeamDataTable());
            base.Tables.Add(this.tabletblConfig_TeamAgentGroupMembers = new tblConfig_TeamAgentGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_Trunk = new tblConfig_TrunkDataTable());
            base.Tables.Add(this.tabletblConfig_TrunkGroup = new tblConfig_TrunkGroupDataTable());
            base.Tables.Add(this.tabletblConfig_TrunkGroupMembers = new tblConfig_TrunkGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_Subscriber = new tblConfig_CA_SubscriberDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberAccountCodeMembers = new tblConfig_CA_SubscriberAccountCodeMembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberExtensionMembers = new tblConfig_CA_SubscriberExtensionMembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberGroup = new tblConfig_CA_SubscriberGroupDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberPlan = new tblConfig_CA_SubscriberPlanDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members = new tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberPlanDNISRates = new tblConfig_CA_SubscriberPlanDNISRatesDataTable());
            base.Tables.Add(this.tabletblConfig_CA_BillingPeriodOption = new tblConfig_CA_BillingPeriodOptionDataTable());
            base.Tables.Add(this.tabletblConfig_CA_CallType = new tblConfig_CA_CallTypeDataTable());
            base.Tables.Add(this.tabletblConfig_CA_CarrierPlan = new tblConfig_CA_CarrierPlanDataTable());
            base.Tables.Add(this.tabletblConfig_CA_CarrierPlanDNISRates = new tblConfig_CA_CarrierPlanDNISRatesDataTable());
            base.Tables.Add(this.tabletblConfig_CA_DigitPatterns = new tblConfig_CA_DigitPatternsDataTable());
            base.Tables.Add(this.tabletblConfig_DNDReasonCode = new tblConfig_DNDReasonCodeDataTable());
            base.Tables.Add(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members = new tblConfig_CA_DigitPatterns_SubscriberRate_MembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_PhoneNumberGroup = new tblConfig_CA_PhoneNumberGroupDataTable());
            base.Tables.Add(this.tabletblConfig_CA_PhoneNumberGroupMembers = new tblConfig_CA_PhoneNumberGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_CA_Rate = new tblConfig_CA_RateDataTable());
            base.Tables.Add(this.tabletblConfig_CA_ChargeBand = new tblConfig_CA_ChargeBandDataTable());
            base.Tables.Add(this.tabletblCCS_Recurrence = new tblCCS_RecurrenceDataTable());
            base.Tables.Add(this.tabletblConfig_CA_SubscriberGroup_Members = new tblConfig_CA_SubscriberGroup_MembersDataTable());
            base.Tables.Add(this.tabletblConfig_QueueAnnouncement = new tblConfig_QueueAnnouncementDataTable());
            base.Tables.Add(this.tabletblConfig_RecordedAnnouncement = new tblConfig_RecordedAnnouncementDataTable());
            base.Tables.Add(this.tabletblConfig_QueueAnnouncement_RecordedAnnouncement = new tblConfig_QueueAnnouncement_RecordedAnnouncementDataTable());
            base.Tables.Add(this.tabletblEnterprise_ClusterName = new tblEnterprise_ClusterNameDataTable());
            base.Tables.Add(this.tabletblEnterprise_Computer = new tblEnterprise_ComputerDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Enterprise = new tblEnterpriseConfig_EnterpriseDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_Exchange = new tblEnterpriseConfig_Node_Attributes_ExchangeDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer = new tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer = new tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer = new tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer = new tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerDataTable());
            base.Tables.Add(this.tabletblConfig_SmsProvider = new tblConfig_SmsProviderDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX200 = new tblEnterpriseConfig_Node_Attributes_SX200DataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = new tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = new tblEnterpriseConfig_Node_Attributes_SX200RTDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = new tblEnterpriseConfig_Node_Attributes_Callator5000DataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Site = new tblEnterpriseConfig_SiteDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Site_Priority = new tblEnterpriseConfig_Site_PriorityDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Site_Speech = new tblEnterpriseConfig_Site_SpeechDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Site_TTSVoice = new tblEnterpriseConfig_Site_TTSVoiceDataTable());
            base.Tables.Add(this.tabletblLookup_AuditCalls = new tblLookup_AuditCallsDataTable());
            base.Tables.Add(this.tabletblLookup_Country = new tblLookup_CountryDataTable());
            base.Tables.Add(this.tabletblLookup_NodeType = new tblLookup_NodeTypeDataTable());
            base.Tables.Add(this.tabletblLookup_TimeInterval = new tblLookup_TimeIntervalDataTable());
            base.Tables.Add(this.tabletblSmtpServers = new tblSmtpServersDataTable());
            base.Tables.Add(this.tabletblConfig_AccountCodeGroup = new tblConfig_AccountCodeGroupDataTable());
            base.Tables.Add(this.tabletblConfig_AccountCodeGroupMembers = new tblConfig_AccountCodeGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_Contact = new tblConfig_ContactDataTable());
            base.Tables.Add(this.tabletblConfig_ContactGroupMembers = new tblConfig_ContactGroupMembersDataTable());
            base.Tables.Add(this.tabletblConfig_ContactGroup = new tblConfig_ContactGroupDataTable());
            base.Tables.Add(this.tabletblConfig_COS = new tblConfig_COSDataTable());
            base.Tables.Add(this.tabletblConfig_COR = new tblConfig_CORDataTable());
            base.Tables.Add(this.tabletblConfig_SystemOptions = new tblConfig_SystemOptionsDataTable());
            base.Tables.Add(this.tabletblConfig_SMDROptions = new tblConfig_SMDROptionsDataTable());
            base.Tables.Add(this.tabletblConfig_DeleteTracking = new tblConfig_DeleteTrackingDataTable());
            base.Tables.Add(this.tabletblCCS_Schedule = new tblCCS_ScheduleDataTable());
            base.Tables.Add(this.tabletblCCS_EmployeeSchedulingProfile = new tblCCS_EmployeeSchedulingProfileDataTable());
            base.Tables.Add(this.tabletblCCS_EmployeePayroll = new tblCCS_EmployeePayrollDataTable());
            base.Tables.Add(this.tabletblCCS_ScheduleEmployeeRelation = new tblCCS_ScheduleEmployeeRelationDataTable());
            base.Tables.Add(this.tabletblSecurity_Role = new tblSecurity_RoleDataTable());
            base.Tables.Add(this.tabletblConfig_QueueCondition_DecisionTree = new tblConfig_QueueCondition_DecisionTreeDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_User_Preferences = new tblConfig_Attributes_User_PreferencesDataTable());
            base.Tables.Add(this.tabletblConfig_Country = new tblConfig_CountryDataTable());
            base.Tables.Add(this.tabletblConfig_CountryPrefix = new tblConfig_CountryPrefixDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Callflow = new tblConfig_VWM_CallflowDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_PortGroups = new tblConfig_VWM_PortGroupsDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Subroutine = new tblConfig_VWM_SubroutineDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_PromptMembers = new tblConfig_VWM_PromptMembersDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Prompts = new tblConfig_VWM_PromptsDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Rules_RoutingRules = new tblConfig_VWM_Rules_RoutingRulesDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Rules = new tblConfig_VWM_RulesDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Rules_Variables = new tblConfig_VWM_Rules_VariablesDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_Variables = new tblConfig_VWM_VariablesDataTable());
            base.Tables.Add(this.tabletblConfig_PlayList = new tblConfig_PlayListDataTable());
            base.Tables.Add(this.tabletblConfig_PlayListComputerMembers = new tblConfig_PlayListComputerMembersDataTable());
            base.Tables.Add(this.tabletblConfig_PlayListQueueMembers = new tblConfig_PlayListQueueMembersDataTable());
            base.Tables.Add(this.tabletblConfig_PlayListSongMembers = new tblConfig_PlayListSongMembersDataTable());
            base.Tables.Add(this.tabletblConfig_Song = new tblConfig_SongDataTable());
            base.Tables.Add(this.tabletblConfig_HuntGroup = new tblConfig_HuntGroupDataTable());
            base.Tables.Add(this.tabletblConfig_HuntGroupMembers = new tblConfig_HuntGroupMembersDataTable());
            base.Tables.Add(this.tabletblCCS_Holiday = new tblCCS_HolidayDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_CallbackGlobalProperties = new tblConfig_VWM_CallbackGlobalPropertiesDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_DBConnection = new tblConfig_VWM_DBConnectionDataTable());
            base.Tables.Add(this.tableApplicationConfigurationSettings = new ApplicationConfigurationSettingsDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_ConditionBranches = new tblConfig_VWM_ConditionBranchesDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_CallflowSubroutineMembers = new tblConfig_VWM_CallflowSubroutineMembersDataTable());
            base.Tables.Add(this.tabletblConfig_WorkLoad = new tblConfig_WorkLoadDataTable());
            base.Tables.Add(this.tabletblConfig_WorkLoadMediaType = new tblConfig_WorkLoadMediaTypeDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_NodeMembers = new tblEnterpriseConfig_NodeMembersDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Endpoint = new tblEnterpriseConfig_EndpointDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_SIPEndpoint = new tblEnterpriseConfig_SIPEndpointDataTable());
            base.Tables.Add(this.tabletblConfig_AgentPreannounce = new tblConfig_AgentPreannounceDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SIP = new tblEnterpriseConfig_Node_Attributes_SIPDataTable());
            base.Tables.Add(this.tabletblEnterprise_Gateway = new tblEnterprise_GatewayDataTable());
            base.Tables.Add(this.tabletblConfig_WarningReason = new tblConfig_WarningReasonDataTable());
            base.Tables.Add(this.tabletblConfig_ScoringStopTerm = new tblConfig_ScoringStopTermDataTable());
            base.Tables.Add(this.tabletblConfig_AlarmConfig = new tblConfig_AlarmConfigDataTable());
            base.Tables.Add(this.tabletblConfig_AlarmConfigItems = new tblConfig_AlarmConfigItemsDataTable());
            base.Tables.Add(this.tabletblConfig_AlarmSharing = new tblConfig_AlarmSharingDataTable());
            base.Tables.Add(this.tabletblConfig_AlarmStatus = new tblConfig_AlarmStatusDataTable());
            base.Tables.Add(this.tabletblLookup_AlarmFieldsByDeviceType = new tblLookup_AlarmFieldsByDeviceTypeDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Fax_Queue = new tblConfig_Attributes_Fax_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_OCS_Queue = new tblConfig_Attributes_OCS_QueueDataTable());
            base.Tables.Add(this.tabletblConfig_MusicOnHold = new tblConfig_MusicOnHoldDataTable());
            base.Tables.Add(this.tabletblConfig_OCSACDPresenceState = new tblConfig_OCSACDPresenceStateDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_CallbackPlan = new tblConfig_VWM_CallbackPlanDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_ManagementPlan = new tblConfig_VWM_ManagementPlanDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_UPiQ_PositionPromptMapping = new tblConfig_VWM_UPiQ_PositionPromptMappingDataTable());
            base.Tables.Add(this.tabletblConfig_VWM_UPiQ_Settings = new tblConfig_VWM_UPiQ_SettingsDataTable());
            base.Tables.Add(this.tabletblContact_MailAddress = new tblContact_MailAddressDataTable());
            base.Tables.Add(this.tabletblContact_MailGroup = new tblContact_MailGroupDataTable());
            base.Tables.Add(this.tabletblContact_MailGroupMembers = new tblContact_MailGroupMembersDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_OCSFrontEnd = new tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_OCSMediation = new tblEnterpriseConfig_Node_Attributes_OCSMediationDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_iQueue = new tblEnterpriseConfig_Node_Attributes_iQueueDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_AlarmRules = new tblEnterpriseConfig_Node_AlarmRulesDataTable());
            base.Tables.Add(this.tabletblConfig_Attributes_Fax_AgentGroup = new tblConfig_Attributes_Fax_AgentGroupDataTable());
            // The node relations that the rows' tblEnterpriseConfig_NodeRow and Get…Rows read by name
            // (tblEnterpriseConfig_Node_<table>_fk_constraint): Node.Pkey to each table's FKNode, without
            // constraints, as the site data is filled table by table.
            foreach (DataTable table in base.Tables) {
                DataColumn fkNode = table.Columns["FKNode"];
                if (table != this.tabletblEnterpriseConfig_Node && fkNode != null && fkNode.DataType == typeof(System.Guid)) {
                    base.Relations.Add(new DataRelation("tblEnterpriseConfig_Node_" + table.TableName + "_fk_constraint", this.tabletblEnterpriseConfig_Node.PkeyColumn, fkNode, false));
                }
            }
            // The other relations that InitVars and the rows' parent and child members look up by name, as the
            // tree's typed DataSets define them (DSAgent, DSQueue, DSEmployee, DSEnterprise, DSVA, 083's
            // ApplicationData; else the child's FK<parent> column): name, parent table (by its key),
            // child table, child column. Without constraints, as above.
            foreach (string[] r in new[] {
                new[] { "tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint", "tblConfig_AccountCodeGroup", "tblConfig_AccountCodeGroupMembers", "FKAccountCodeGroup" },
                new[] { "tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint", "tblConfig_AccountCode", "tblConfig_AccountCodeGroupMembers", "FKAccountCode" },
                new[] { "tblConfig_AccountCode_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint", "tblConfig_AccountCode", "tblConfig_CA_SubscriberAccountCodeMembers", "FKAccountCode" },
                new[] { "tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", "tblConfig_AgentGroup", "tblConfig_AgentGroupMembers", "FKAgentGroup" },
                new[] { "tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint", "tblConfig_AgentGroup", "tblConfig_Attributes_Exchange_AgentGroup", "FKAgentGroup" },
                new[] { "tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint", "tblConfig_AgentGroup", "tblConfig_QueueAgentGroupMembers", "FKAgentGroup" },
                new[] { "tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint", "tblConfig_AgentGroup", "tblConfig_TeamAgentGroupMembers", "FKAgentGroup" },
                new[] { "tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint", "tblConfig_Agent", "tblConfig_AgentGroupMembers", "FKAgent" },
                new[] { "tblConfig_Agent_tblConfig_Agent_fk_constraint", "tblConfig_Agent", "tblConfig_Agent", "FKMasterAgent" },
                new[] { "tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint", "tblConfig_AlarmConfig", "tblConfig_AlarmConfigItems", "FKAlarmID" },
                new[] { "tblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint", "tblConfig_AlarmConfig", "tblConfig_AlarmSharing", "FKAlarmID" },
                new[] { "tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint", "tblConfig_Attributes_User_Employee", "tblConfig_Attributes_User_Preferences", "FKUser" },
                new[] { "tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint", "tblConfig_CA_CallType", "tblConfig_CA_DigitPatterns", "FKCallType" },
                new[] { "tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint", "tblConfig_CA_Rate", "tblConfig_CA_ChargeBand", "FKRate" },
                new[] { "tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint", "tblConfig_CA_Rate", "tblConfig_CA_DigitPatterns", "FKRate" },
                new[] { "tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Members_fk_constraint", "tblConfig_CA_SubscriberGroup", "tblConfig_CA_SubscriberGroup_Members", "FKSubscriberGroup" },
                new[] { "tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members_fk_constraint", "tblConfig_CA_SubscriberPlan", "tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members", "FKSubscriberPlan" },
                new[] { "tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint", "tblConfig_CA_SubscriberPlan", "tblConfig_CA_Subscriber", "FKSubscriberPlan" },
                new[] { "tblConfig_CA_Subscriber_tblConfig_CA_SubscriberAccountCodeMembers_fk_constraint", "tblConfig_CA_Subscriber", "tblConfig_CA_SubscriberAccountCodeMembers", "FKSubscriber" },
                new[] { "tblConfig_CA_Subscriber_tblConfig_CA_SubscriberExtensionMembers_fk_constraint", "tblConfig_CA_Subscriber", "tblConfig_CA_SubscriberExtensionMembers", "FKSubscriber" },
                new[] { "tblConfig_CA_Subscriber_tblConfig_CA_SubscriberGroup_Members_fk_constraint", "tblConfig_CA_Subscriber", "tblConfig_CA_SubscriberGroup_Members", "FKSubscriber" },
                new[] { "tblConfig_COR_tblConfig_Agent_fk_constraint", "tblConfig_COR", "tblConfig_Agent", "FKCOR" },
                new[] { "tblConfig_COS_tblConfig_Agent_fk_constraint", "tblConfig_COS", "tblConfig_Agent", "FKCOS" },
                new[] { "tblConfig_COS_tblConfig_Extension_fk_constraint", "tblConfig_COS", "tblConfig_Extension", "FkCos" },
                new[] { "tblConfig_Country_tblConfig_CountryPrefix_fk_constraint", "tblConfig_Country", "tblConfig_CountryPrefix", "FKCountry" },
                new[] { "tblConfig_DNISGroup_tblConfig_DNISGroupMembers_fk_constraint", "tblConfig_DNISGroup", "tblConfig_DNISGroupMembers", "FKDNISGroup" },
                new[] { "tblConfig_DNIS_tblConfig_DNISGroupMembers_fk_constraint", "tblConfig_DNIS", "tblConfig_DNISGroupMembers", "FKDNIS" },
                new[] { "tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers_fk_constraint", "tblConfig_EmployeeGroup", "tblConfig_EmployeeGroupMembers", "FKEmployeeGroup" },
                new[] { "tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint", "tblConfig_Employee", "tblConfig_AgentPreannounce", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_Agent_fk_constraint", "tblConfig_Employee", "tblConfig_Agent", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint", "tblConfig_Employee", "tblConfig_AlarmSharing", "FKEmployeeID" },
                new[] { "tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint", "tblConfig_Employee", "tblConfig_Attributes_6150_Employee", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint", "tblConfig_Employee", "tblConfig_Attributes_User_Employee", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint", "tblConfig_Employee", "tblConfig_EmployeeExtensionMembers", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint", "tblConfig_Employee", "tblConfig_EmployeeGroupMembers", "FKEmployee" },
                new[] { "tblConfig_Employee_tblConfig_Employee_fk_constraint", "tblConfig_Employee", "tblConfig_Employee", "SupervisorID" },
                new[] { "tblConfig_ExtensionGroup_tblConfig_ExtensionGroupMembers_fk_constraint", "tblConfig_ExtensionGroup", "tblConfig_ExtensionGroupMembers", "FKExtensionGroup" },
                new[] { "tblConfig_Extension_tblConfig_CA_SubscriberExtensionMembers_fk_constraint", "tblConfig_Extension", "tblConfig_CA_SubscriberExtensionMembers", "FKExtension" },
                new[] { "tblConfig_Extension_tblConfig_EmployeeExtensionMembers_fk_constraint", "tblConfig_Extension", "tblConfig_EmployeeExtensionMembers", "FKExtension" },
                new[] { "tblConfig_Extension_tblConfig_ExtensionGroupMembers_fk_constraint", "tblConfig_Extension", "tblConfig_ExtensionGroupMembers", "FKExtension" },
                new[] { "tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint", "tblConfig_Extension", "tblConfig_HuntGroupMembers", "FKExtension" },
                new[] { "tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint", "tblConfig_Extension", "tblConfig_QueueAgentGroupMembers", "FKExtension" },
                new[] { "tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint", "tblConfig_HuntGroup", "tblConfig_HuntGroupMembers", "FKHuntGroup" },
                new[] { "tblConfig_IQueueVoiceCallbackQueueGroup_tblConfig_IQueueVoiceCallbackQueueGroupMembers_fk_constraint", "tblConfig_IQueueVoiceCallbackQueueGroup", "tblConfig_IQueueVoiceCallbackQueueGroupMembers", "FKIQueueVoiceCallbackQueueGroup" },
                new[] { "tblConfig_IQueueWebCallbackQueueGroup_tblConfig_IQueueWebCallbackQueueGroupMembers_fk_constraint", "tblConfig_IQueueWebCallbackQueueGroup", "tblConfig_IQueueWebCallbackQueueGroupMembers", "FKIQueueWebCallbackQueueGroup" },
                new[] { "tblConfig_PlayList_tblConfig_PlayListComputerMembers_fk_constraint", "tblConfig_PlayList", "tblConfig_PlayListComputerMembers", "FKPlayList" },
                new[] { "tblConfig_PlayList_tblConfig_PlayListQueueMembers_fk_constraint", "tblConfig_PlayList", "tblConfig_PlayListQueueMembers", "FKPlayList" },
                new[] { "tblConfig_PlayList_tblConfig_PlayListSongMembers_fk_constraint", "tblConfig_PlayList", "tblConfig_PlayListSongMembers", "FKPlayList" },
                new[] { "tblConfig_PlayList_tblConfig_Queue_fk_constraint", "tblConfig_PlayList", "tblConfig_Queue", "FKMusicOnHoldPlaylist" },
                new[] { "tblConfig_QueueControlPlan_tblConfig_Attributes_Mitai_Queue_fk_constraint", "tblConfig_QueueControlPlan", "tblConfig_Attributes_Mitai_Queue", "FKQueueControlPlan" },
                new[] { "tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint", "tblConfig_QueueControlPlan", "tblConfig_QueueControlPlan_DecisionTree", "FKPlan" },
                new[] { "tblConfig_QueueGroup_tblConfig_QueueGroupMembers_fk_constraint", "tblConfig_QueueGroup", "tblConfig_QueueGroupMembers", "FKQueueGroup" },
                new[] { "tblConfig_Queue_tblConfig_AgentPreannounce_fk_constraint", "tblConfig_Queue", "tblConfig_AgentPreannounce", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint", "tblConfig_Queue", "tblConfig_Attributes_Chat_Queue", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint", "tblConfig_Queue", "tblConfig_Attributes_Mitai_Queue", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_PlayListQueueMembers_fk_constraint", "tblConfig_Queue", "tblConfig_PlayListQueueMembers", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint", "tblConfig_Queue", "tblConfig_QueueAgentGroupMembers", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint", "tblConfig_Queue", "tblConfig_QueueControlPlan", "FKQueueToMonitor" },
                new[] { "tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint", "tblConfig_Queue", "tblConfig_QueueControlPlan", "FKQueueToAffect" },
                new[] { "tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint", "tblConfig_Queue", "tblConfig_QueueGroupMembers", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint", "tblConfig_Queue", "tblConfig_QueueSpectrums", "FKQueue" },
                new[] { "tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint", "tblConfig_Queue", "tblConfig_RingGroupProperties", "FKQueue" },
                new[] { "tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue1_fk_constraint", "tblConfig_Schedule", "tblConfig_Attributes_Mitai_Queue", "FKQueueControlSchedule" },
                new[] { "tblConfig_Schedule_tblConfig_Attributes_Mitai_Queue_fk_constraint", "tblConfig_Schedule", "tblConfig_Attributes_Mitai_Queue", "FKSchedule" },
                new[] { "tblConfig_Schedule_tblConfig_Queue_fk_constraint", "tblConfig_Schedule", "tblConfig_Queue", "FKBusinessHourProfileForRealTimeAndReporting" },
                new[] { "tblConfig_Schedule_tblEnterpriseConfig_Enterprise_fk_constraint", "tblConfig_Schedule", "tblEnterpriseConfig_Enterprise", "MisyncFKDefaultSchedule" },
                new[] { "tblConfig_Song_tblConfig_PlayListSongMembers_fk_constraint", "tblConfig_Song", "tblConfig_PlayListSongMembers", "FKSong" },
                new[] { "tblConfig_Team_tblConfig_TeamAgentGroupMembers_fk_constraint", "tblConfig_Team", "tblConfig_TeamAgentGroupMembers", "FKTeam" },
                new[] { "tblConfig_TrunkGroup_tblConfig_TrunkGroupMembers_fk_constraint", "tblConfig_TrunkGroup", "tblConfig_TrunkGroupMembers", "FKTrunkGroup" },
                new[] { "tblConfig_Trunk_tblConfig_TrunkGroupMembers_fk_constraint", "tblConfig_Trunk", "tblConfig_TrunkGroupMembers", "FKTrunk" },
                new[] { "tblConfig_WorkLoad_tblConfig_Employee_fk_constraint", "tblConfig_WorkLoad", "tblConfig_Employee", "FKWorkLoad" },
                new[] { "tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", "tblEnterpriseConfig_Enterprise", "tblEnterpriseConfig_Site", "FKEnterprise" },
                new[] { "tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint", "tblEnterpriseConfig_Node", "tblConfig_Agent", "FKFailOver" },
                new[] { "tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint", "tblEnterpriseConfig_Node", "tblConfig_AgentGroup", "FKFailOver" },
                new[] { "tblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint", "tblEnterpriseConfig_Node", "tblConfig_Extension", "FKFailOver" },
                new[] { "tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint", "tblEnterpriseConfig_Node", "tblEnterpriseConfig_Node", "FKFailOver" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_AccountCode_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_AccountCode", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_AgentGroup", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_Agent", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_ContactGroup", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_DNDReasonCode", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_MakeBusyReasonCode_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_MakeBusyReasonCode", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblConfig_VWM_Prompts_fk_constraint", "tblEnterpriseConfig_Site", "tblConfig_VWM_Prompts", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint", "tblEnterpriseConfig_Site", "tblEnterpriseConfig_Enterprise", "MisyncFKDefaultSite" },
                new[] { "tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", "tblEnterpriseConfig_Site", "tblEnterpriseConfig_Node", "FKSite" },
                new[] { "tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint", "tblEnterpriseConfig_Site", "tblEnterpriseConfig_Site_Priority", "FKSite" },
                new[] { "tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint", "tblEnterprise_ClusterName", "tblEnterpriseConfig_Node", "FKClusterName" },
                new[] { "tblEnterprise_Computer_tblConfig_Extension_fk_constraint", "tblEnterprise_Computer", "tblConfig_Extension", "FKComputer" },
                new[] { "tblEnterprise_Computer_tblConfig_PlayListComputerMembers_fk_constraint", "tblEnterprise_Computer", "tblConfig_PlayListComputerMembers", "FKComputer" },
                new[] { "tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint", "tblEnterprise_Computer", "tblEnterpriseConfig_NodeMembers", "FKComputer" },
                new[] { "tblEnterprise_Gateway_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint", "tblEnterprise_Gateway", "tblEnterpriseConfig_Node_Attributes_SIP", "FKGateway" },
                new[] { "tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint", "tblLookup_TimeInterval", "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", "FKAutoSyncMinutes" },
                new[] { "tblLookup_TimeInterval_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint", "tblLookup_TimeInterval", "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI", "FKAutoSyncMinutes" },
                new[] { "tblSecurity_Role_tblEnterpriseConfig_Enterprise_fk_constraint", "tblSecurity_Role", "tblEnterpriseConfig_Enterprise", "MisyncFKDefaultSecurityRole" },
                new[] { "tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_ExclusionDays_fk_constraint", "tblConfig_Schedule_ExclusionDaysList", "tblConfig_Schedule_ExclusionDays", "FKExclusionDaysList" },
                new[] { "tblConfig_Schedule_ExclusionDaysList_tblConfig_Schedule_fk_constraint", "tblConfig_Schedule_ExclusionDaysList", "tblConfig_Schedule", "FKExclusionDaysList" },
                new[] { "tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint", "tblLookup_NodeType", "tblEnterpriseConfig_Node", "FKNodeType" },
            }) {
                DataTable parent = base.Tables[r[1]];
                // The agent group's member relation keeps its foreign key constraint, as the typed
                // DataSet has it: a ring group's set-up removes it to list extensions as members.
                bool withConstraint = r[0] == "tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint";
                base.Relations.Add(new DataRelation(r[0], parent.PrimaryKey[0], base.Tables[r[2]].Columns[r[3]], withConstraint));
            }
        }
        internal void InitVars() { this.InitVars(true); }
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if (e.Action == System.ComponentModel.CollectionChangeAction.Remove) this.InitVars();
        }
        /// <summary>Base of the typed tables above: rows of TRow, the table's columns given by name and type, Pkey as primary key.</summary>
        // members that 334's YoursiteFactory sets (the site, node, queue and costing rows a test site is built from)
        public partial class tblCCS_RecurrenceRow { public System.Guid RecurrenceID { get => (System.Guid)this["RecurrenceID"]; set => this["RecurrenceID"] = value; } }
        public partial class tblCCS_RecurrenceRow { public System.DateTime StartDate { get => (System.DateTime)this["StartDate"]; set => this["StartDate"] = value; } }
        public partial class tblCCS_RecurrenceRow { public System.DateTime EndDate { get => (System.DateTime)this["EndDate"]; set => this["EndDate"] = value; } }
        public partial class tblCCS_RecurrenceRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblCCS_RecurrenceRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_AccountCodeRow { public bool Auto_Programmed { get => (bool)this["Auto_Programmed"]; set => this["Auto_Programmed"] = value; } }
        public partial class tblConfig_AccountCodeRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_AccountCodeRow { public System.DateTime Last_Modified { get => (System.DateTime)this["Last_Modified"]; set => this["Last_Modified"] = value; } }
        public partial class tblConfig_AgentRow { public System.Guid FKMasterAgent { get => (System.Guid)this["FKMasterAgent"]; set => this["FKMasterAgent"] = value; } }
        public partial class tblConfig_AgentRow { public string CreatedBy { get => (string)this["CreatedBy"]; set => this["CreatedBy"] = value; } }
        public partial class tblConfig_AgentRow { public string ModifiedBy { get => (string)this["ModifiedBy"]; set => this["ModifiedBy"] = value; } }
        public partial class tblConfig_AgentRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_AgentRow { public System.DateTime Last_Modified { get => (System.DateTime)this["Last_Modified"]; set => this["Last_Modified"] = value; } }
        public partial class tblConfig_AgentRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_CA_CallTypeRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_CA_CallTypeRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_CA_CarrierPlanRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_CA_ChargeBandRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_CA_ChargeBandRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_CA_ChargeBandRow { public int SubsequentCostIntervalSeconds { get => (int)this["SubsequentCostIntervalSeconds"]; set => this["SubsequentCostIntervalSeconds"] = value; } }
        public partial class tblConfig_CA_DigitPatternsRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_CA_DigitPatternsRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_DNDReasonCodeRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_DNDReasonCodeRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_HuntGroupRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_HuntGroupRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_QueueRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_QueueRow { public System.Guid FKQueueControlSchedule { get => (System.Guid)this["FKQueueControlSchedule"]; set => this["FKQueueControlSchedule"] = value; } }
        public partial class tblConfig_QueueRow { public System.DateTime Last_Modified { get => (System.DateTime)this["Last_Modified"]; set => this["Last_Modified"] = value; } }
        public partial class tblConfig_QueueRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblConfig_RingGroupPropertiesRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_EnterpriseRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public bool BindToThisIPOnly { get => (bool)this["BindToThisIPOnly"]; set => this["BindToThisIPOnly"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int DefaultCOR { get => (int)this["DefaultCOR"]; set => this["DefaultCOR"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int FKAuditHoldingCallsAfterXXSecs { get => (int)this["FKAuditHoldingCallsAfterXXSecs"]; set => this["FKAuditHoldingCallsAfterXXSecs"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int FKAuditPrimeLineCallsAfterXXSecs { get => (int)this["FKAuditPrimeLineCallsAfterXXSecs"]; set => this["FKAuditPrimeLineCallsAfterXXSecs"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int FKAuditSecondaryLineCallsAfterXXSecs { get => (int)this["FKAuditSecondaryLineCallsAfterXXSecs"]; set => this["FKAuditSecondaryLineCallsAfterXXSecs"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.DateTime LastModified { get => (System.DateTime)this["LastModified"]; set => this["LastModified"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public int MediaServerController { get => (int)this["MediaServerController"]; set => this["MediaServerController"] = value; } }
        public partial class tblEnterpriseConfig_NodeRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public int FKMiTAIRunTimeVersion { get => (int)this["FKMiTAIRunTimeVersion"]; set => this["FKMiTAIRunTimeVersion"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public System.Guid FKNode { get => (System.Guid)this["FKNode"]; set => this["FKNode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public bool IsInGdmMode { get => (bool)this["IsInGdmMode"]; set => this["IsInGdmMode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid FKNode { get => (System.Guid)this["FKNode"]; set => this["FKNode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public bool AutoCaseTicketNumberGeneration { get => (bool)this["AutoCaseTicketNumberGeneration"]; set => this["AutoCaseTicketNumberGeneration"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string CaseNumberPrefix { get => (string)this["CaseNumberPrefix"]; set => this["CaseNumberPrefix"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string CreatedBy { get => (string)this["CreatedBy"]; set => this["CreatedBy"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid CreatedByClientId { get => (System.Guid)this["CreatedByClientId"]; set => this["CreatedByClientId"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public int DeleteAgentSentOlderThan { get => (int)this["DeleteAgentSentOlderThan"]; set => this["DeleteAgentSentOlderThan"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public bool EnableDeleteAgentSent { get => (bool)this["EnableDeleteAgentSent"]; set => this["EnableDeleteAgentSent"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid FKInboundRoutingWorkflow { get => (System.Guid)this["FKInboundRoutingWorkflow"]; set => this["FKInboundRoutingWorkflow"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid FKOutboundRoutingWorkflow { get => (System.Guid)this["FKOutboundRoutingWorkflow"]; set => this["FKOutboundRoutingWorkflow"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid FKResponseRoutingWorkflow { get => (System.Guid)this["FKResponseRoutingWorkflow"]; set => this["FKResponseRoutingWorkflow"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string MediaHandledServiceLevel { get => (string)this["MediaHandledServiceLevel"]; set => this["MediaHandledServiceLevel"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string MediaHandlingStartTime { get => (string)this["MediaHandlingStartTime"]; set => this["MediaHandlingStartTime"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string ModifiedBy { get => (string)this["ModifiedBy"]; set => this["ModifiedBy"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.Guid ModifiedByClientId { get => (System.Guid)this["ModifiedByClientId"]; set => this["ModifiedByClientId"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public int QueueStatsInterval { get => (int)this["QueueStatsInterval"]; set => this["QueueStatsInterval"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public string TicketNumberPrefix { get => (string)this["TicketNumberPrefix"]; set => this["TicketNumberPrefix"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public bool TrnsfrMakeBusyAgents { get => (bool)this["TrnsfrMakeBusyAgents"]; set => this["TrnsfrMakeBusyAgents"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public System.Guid Pkey { get => (System.Guid)this["Pkey"]; set => this["Pkey"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public System.Guid FKNode { get => (System.Guid)this["FKNode"]; set => this["FKNode"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public bool IsSmartAlgorithmsEnabled { get => (bool)this["IsSmartAlgorithmsEnabled"]; set => this["IsSmartAlgorithmsEnabled"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public string MailServer { get => (string)this["MailServer"]; set => this["MailServer"] = value; } }
        public partial class tblEnterpriseConfig_SiteRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblSecurity_RoleRow { public System.DateTime CreatedOn { get => (System.DateTime)this["CreatedOn"]; set => this["CreatedOn"] = value; } }
        public partial class tblSecurity_RoleRow { public System.DateTime ModifiedOn { get => (System.DateTime)this["ModifiedOn"]; set => this["ModifiedOn"] = value; } }
        public partial class tblCCS_RecurrenceDataTable { public tblCCS_RecurrenceRow NewtblCCS_RecurrenceRow() => (tblCCS_RecurrenceRow)this.NewRow(); }
        public partial class tblConfig_CA_CallTypeDataTable { public tblConfig_CA_CallTypeRow NewtblConfig_CA_CallTypeRow() => (tblConfig_CA_CallTypeRow)this.NewRow(); }
        public partial class tblConfig_CA_CallTypeDataTable { public void AddtblConfig_CA_CallTypeRow(tblConfig_CA_CallTypeRow row) => this.Rows.Add(row); }
        public partial class tblConfig_CA_CarrierPlanDataTable { public tblConfig_CA_CarrierPlanRow NewtblConfig_CA_CarrierPlanRow() => (tblConfig_CA_CarrierPlanRow)this.NewRow(); }
        public partial class tblConfig_CA_CarrierPlanDataTable { public void AddtblConfig_CA_CarrierPlanRow(tblConfig_CA_CarrierPlanRow row) => this.Rows.Add(row); }
        public partial class tblConfig_RingGroupPropertiesDataTable { public tblConfig_RingGroupPropertiesRow NewtblConfig_RingGroupPropertiesRow() => (tblConfig_RingGroupPropertiesRow)this.NewRow(); }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeDataTable { public tblEnterpriseConfig_Node_Attributes_ExchangeRow NewtblEnterpriseConfig_Node_Attributes_ExchangeRow() => (tblEnterpriseConfig_Node_Attributes_ExchangeRow)this.NewRow(); }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeDataTable { public void AddtblEnterpriseConfig_Node_Attributes_ExchangeRow(tblEnterpriseConfig_Node_Attributes_ExchangeRow row) => this.Rows.Add(row); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200DataTable { public tblEnterpriseConfig_Node_Attributes_SX200Row NewtblEnterpriseConfig_Node_Attributes_SX200Row() => (tblEnterpriseConfig_Node_Attributes_SX200Row)this.NewRow(); }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200DataTable { public void AddtblEnterpriseConfig_Node_Attributes_SX200Row(tblEnterpriseConfig_Node_Attributes_SX200Row row) => this.Rows.Add(row); }
        public partial class tblEnterpriseConfig_NodeRow { public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Site.FindByPkey(this.FKSite); set => this.FKSite = value.Pkey; } }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey(this.FKNode); set => this.FKNode = value.Pkey; } }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row { public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => ((DSYourSite)this.Table.DataSet).tblEnterpriseConfig_Node.FindByPkey(this.FKNode); set => this.FKNode = value.Pkey; } }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow { public tblLookup_TimeIntervalRow tblLookup_TimeIntervalRow { get => (tblLookup_TimeIntervalRow)((DSYourSite)this.Table.DataSet).tblLookup_TimeInterval.Rows.Find(this["FKTimeInterval"]); set => this["FKTimeInterval"] = value.PKey; } }
        // A copy (DataSet.Copy/Clone) holds new table objects: the typed fields are bound to them again,
        // else the copy's typed tables read empty.
        public override DataSet Clone() { DSYourSite cln = (DSYourSite)base.Clone(); cln.InitVars(true); return cln; }
        public abstract class DSYourSiteTable<TRow> : TypedTableBase<TRow> where TRow : DataRow {
            protected DSYourSiteTable(string name, params object[] columns) {
                this.TableName = name;
                for (int i = 0; i < columns.Length; i += 2) this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
                if (this.Columns.Contains("Pkey")) this.PrimaryKey = new[] { this.Columns["Pkey"] };
            }
            protected DSYourSiteTable(DataTable table) {
                this.TableName = table.TableName;
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            public int Count => this.Rows.Count;
            public TRow this[int index] => (TRow)this.Rows[index];
            internal void InitVars() { }
            protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(this.GetType());
            protected override Type GetRowType() => typeof(TRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) =>
                (DataRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { builder }, null);
        }
    }
}
