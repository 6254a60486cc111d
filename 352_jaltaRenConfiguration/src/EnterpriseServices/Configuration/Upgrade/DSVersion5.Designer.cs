// The typed DataSet DSVersion5 (no piece of it survived): the version-5 device mapper and nodes that DataMigration reads
// to turn version-4 integer device IDs into keys; their columns as 006's data adapters name them.
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Upgrade {
    using System;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSVersion5")]
    public partial class DSVersion5 : DataSet {
        public partial class tblConfig_DeviceMapperDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblConfig_DeviceMapperRow> {
            public tblConfig_DeviceMapperDataTable() : base("tblConfig_DeviceMapper", "DeviceType", typeof(int), "DeviceID_Int", typeof(int), "DeviceID_Guid", typeof(System.Guid)) { }
            internal tblConfig_DeviceMapperDataTable(DataTable table) : base(table) { }
            public DataColumn DeviceTypeColumn => Columns["DeviceType"];
            public DataColumn DeviceID_IntColumn => Columns["DeviceID_Int"];
            public DataColumn DeviceID_GuidColumn => Columns["DeviceID_Guid"];
            public tblConfig_DeviceMapperRow NewtblConfig_DeviceMapperRow() => (tblConfig_DeviceMapperRow)NewRow();
            public void AddtblConfig_DeviceMapperRow(tblConfig_DeviceMapperRow row) => Rows.Add(row);
            public void RemovetblConfig_DeviceMapperRow(tblConfig_DeviceMapperRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_DeviceMapperRow : DataRow {
            private tblConfig_DeviceMapperDataTable tabletblConfig_DeviceMapper;
            internal tblConfig_DeviceMapperRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_DeviceMapper = (tblConfig_DeviceMapperDataTable)this.Table; }
            public int DeviceType { get => (int)this[this.tabletblConfig_DeviceMapper.DeviceTypeColumn]; set => this[this.tabletblConfig_DeviceMapper.DeviceTypeColumn] = value; }
            public bool IsDeviceTypeNull() => this.IsNull(this.tabletblConfig_DeviceMapper.DeviceTypeColumn);
            public void SetDeviceTypeNull() => this[this.tabletblConfig_DeviceMapper.DeviceTypeColumn] = Convert.DBNull;
            public int DeviceID_Int { get => (int)this[this.tabletblConfig_DeviceMapper.DeviceID_IntColumn]; set => this[this.tabletblConfig_DeviceMapper.DeviceID_IntColumn] = value; }
            public bool IsDeviceID_IntNull() => this.IsNull(this.tabletblConfig_DeviceMapper.DeviceID_IntColumn);
            public void SetDeviceID_IntNull() => this[this.tabletblConfig_DeviceMapper.DeviceID_IntColumn] = Convert.DBNull;
            public System.Guid DeviceID_Guid { get => (System.Guid)this[this.tabletblConfig_DeviceMapper.DeviceID_GuidColumn]; set => this[this.tabletblConfig_DeviceMapper.DeviceID_GuidColumn] = value; }
            public bool IsDeviceID_GuidNull() => this.IsNull(this.tabletblConfig_DeviceMapper.DeviceID_GuidColumn);
            public void SetDeviceID_GuidNull() => this[this.tabletblConfig_DeviceMapper.DeviceID_GuidColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_NodeDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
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
        }
        private tblConfig_DeviceMapperDataTable tabletblConfig_DeviceMapper;
        public tblConfig_DeviceMapperDataTable tblConfig_DeviceMapper => this.tabletblConfig_DeviceMapper;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private void InitClass() {
            this.DataSetName = "DSVersion5"; this.Namespace = "http://tempuri.org/DSVersion5.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblConfig_DeviceMapper = new tblConfig_DeviceMapperDataTable());
            base.Tables.Add(this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable());
        }
        internal void InitVars() {
            this.tabletblConfig_DeviceMapper = (tblConfig_DeviceMapperDataTable)base.Tables["tblConfig_DeviceMapper"];
            this.tabletblEnterpriseConfig_Node = (tblEnterpriseConfig_NodeDataTable)base.Tables["tblEnterpriseConfig_Node"];
        }
        public DSVersion5() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
