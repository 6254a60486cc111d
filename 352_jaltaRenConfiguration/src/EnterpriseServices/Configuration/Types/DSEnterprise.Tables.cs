// The typed tables, rows and row events of DSEnterprise that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSEnterprise {
        public partial class tblConfig_MakeBusyReasonCodeDataTable : DSYourSite.DSYourSiteTable<tblConfig_MakeBusyReasonCodeRow> {
            public tblConfig_MakeBusyReasonCodeDataTable() : base("tblConfig_MakeBusyReasonCode", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_MakeBusyReasonCodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblConfig_MakeBusyReasonCodeRow NewtblConfig_MakeBusyReasonCodeRow() => (tblConfig_MakeBusyReasonCodeRow)NewRow();
            public void AddtblConfig_MakeBusyReasonCodeRow(tblConfig_MakeBusyReasonCodeRow row) => Rows.Add(row);
            public void RemovetblConfig_MakeBusyReasonCodeRow(tblConfig_MakeBusyReasonCodeRow row) => Rows.Remove(row);
            public tblConfig_MakeBusyReasonCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_MakeBusyReasonCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_MakeBusyReasonCodeRow : DataRow {
            private tblConfig_MakeBusyReasonCodeDataTable tabletblConfig_MakeBusyReasonCode;
            internal tblConfig_MakeBusyReasonCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_MakeBusyReasonCode = (tblConfig_MakeBusyReasonCodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_MakeBusyReasonCode.PkeyColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_MakeBusyReasonCode.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_MakeBusyReasonCode.NameColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_MakeBusyReasonCode.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_MakeBusyReasonCode.ReportingColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_MakeBusyReasonCode.ReportingColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_MakeBusyReasonCode.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_MakeBusyReasonCode.Last_ModifiedColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_MakeBusyReasonCode.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_MakeBusyReasonCode.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_MakeBusyReasonCode.FKSiteColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_MakeBusyReasonCode.CreatedOnColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_MakeBusyReasonCode.ModifiedByClientIdColumn] = Convert.DBNull;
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
        public partial class tblEnterprise_ComputerRow : DataRow {
            private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
            internal tblEnterprise_ComputerRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterprise_Computer = (tblEnterprise_ComputerDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterprise_Computer.PkeyColumn]; set => this[this.tabletblEnterprise_Computer.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterprise_Computer.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterprise_Computer.PkeyColumn] = Convert.DBNull;
            public string ComputerName { get => (string)this[this.tabletblEnterprise_Computer.ComputerNameColumn]; set => this[this.tabletblEnterprise_Computer.ComputerNameColumn] = value; }
            public bool IsComputerNameNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerNameColumn);
            public void SetComputerNameNull() => this[this.tabletblEnterprise_Computer.ComputerNameColumn] = Convert.DBNull;
            public string ComputerIP { get => (string)this[this.tabletblEnterprise_Computer.ComputerIPColumn]; set => this[this.tabletblEnterprise_Computer.ComputerIPColumn] = value; }
            public bool IsComputerIPNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerIPColumn);
            public void SetComputerIPNull() => this[this.tabletblEnterprise_Computer.ComputerIPColumn] = Convert.DBNull;
            public int ExchangeRouterInboundPort { get => (int)this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn]; set => this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = value; }
            public bool IsExchangeRouterInboundPortNull() => this.IsNull(this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn);
            public void SetExchangeRouterInboundPortNull() => this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = Convert.DBNull;
            public int CallsWaitingIntervalSeconds { get => (int)this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn]; set => this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = value; }
            public bool IsCallsWaitingIntervalSecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn);
            public void SetCallsWaitingIntervalSecondsNull() => this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = Convert.DBNull;
            public int PollingDelayMilliseconds { get => (int)this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn]; set => this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = value; }
            public bool IsPollingDelayMillisecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn);
            public void SetPollingDelayMillisecondsNull() => this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = Convert.DBNull;
            public string AlternateDomainRoot { get => (string)this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn]; set => this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = value; }
            public bool IsAlternateDomainRootNull() => this.IsNull(this.tabletblEnterprise_Computer.AlternateDomainRootColumn);
            public void SetAlternateDomainRootNull() => this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = Convert.DBNull;
            public int DiagnosticsIntervalMinutes { get => (int)this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn]; set => this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = value; }
            public bool IsDiagnosticsIntervalMinutesNull() => this.IsNull(this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn);
            public void SetDiagnosticsIntervalMinutesNull() => this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = Convert.DBNull;
            public string MiXMLUsername { get => (string)this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn]; set => this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = value; }
            public bool IsMiXMLUsernameNull() => this.IsNull(this.tabletblEnterprise_Computer.MiXMLUsernameColumn);
            public void SetMiXMLUsernameNull() => this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = Convert.DBNull;
            public string MiXMLPassword { get => (string)this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn]; set => this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = value; }
            public bool IsMiXMLPasswordNull() => this.IsNull(this.tabletblEnterprise_Computer.MiXMLPasswordColumn);
            public void SetMiXMLPasswordNull() => this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = Convert.DBNull;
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
            private DataColumn columnIsAgentAssociatedWithAgentGroups;
            public DataColumn IsAgentAssociatedWithAgentGroupsColumn => this.columnIsAgentAssociatedWithAgentGroups;
            private DataColumn columnIsAgentGroupAssociatedWithQueues;
            public DataColumn IsAgentGroupAssociatedWithQueuesColumn => this.columnIsAgentGroupAssociatedWithQueues;
            private DataColumn columnIsEmployeeIDAssociatedWithNewAgents;
            public DataColumn IsEmployeeIDAssociatedWithNewAgentsColumn => this.columnIsEmployeeIDAssociatedWithNewAgents;
            private DataColumn columnAssociateExtensionsWithMatchingID;
            public DataColumn AssociateExtensionsWithMatchingIDColumn => this.columnAssociateExtensionsWithMatchingID;
            private DataColumn columnIsEmployeeIDAssociatedWithExtensions;
            public DataColumn IsEmployeeIDAssociatedWithExtensionsColumn => this.columnIsEmployeeIDAssociatedWithExtensions;
            private DataColumn columnAssociateAgentsWithMatchingID;
            public DataColumn AssociateAgentsWithMatchingIDColumn => this.columnAssociateAgentsWithMatchingID;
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
            private DataColumn columnPurgeLifeCycleReportsOlderThanXDays;
            public DataColumn PurgeLifeCycleReportsOlderThanXDaysColumn => this.columnPurgeLifeCycleReportsOlderThanXDays;
            private DataColumn columnIsLifeCycleReportsOn;
            public DataColumn IsLifeCycleReportsOnColumn => this.columnIsLifeCycleReportsOn;
            private DataColumn columnCreatedOn;
            public DataColumn CreatedOnColumn => this.columnCreatedOn;
            private DataColumn columnCreatedBy;
            public DataColumn CreatedByColumn => this.columnCreatedBy;
            private DataColumn columnModifiedOn;
            public DataColumn ModifiedOnColumn => this.columnModifiedOn;
            private DataColumn columnModifiedBy;
            public DataColumn ModifiedByColumn => this.columnModifiedBy;
            private DataColumn columnScreenpopOnNonACDCalls;
            public DataColumn ScreenpopOnNonACDCallsColumn => this.columnScreenpopOnNonACDCalls;
            private DataColumn columnDisplayAccountCodesInCategories;
            public DataColumn DisplayAccountCodesInCategoriesColumn => this.columnDisplayAccountCodesInCategories;
            public tblEnterpriseConfig_EnterpriseDataTable() { this.TableName = "tblEnterpriseConfig_Enterprise"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblEnterpriseConfig_EnterpriseDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            internal void InitVars() { this.columnPkey = base.Columns["Pkey"]; this.columnName = base.Columns["Name"]; this.columnLastModified = base.Columns["LastModified"]; this.columnLicenseSerialNumber = base.Columns["LicenseSerialNumber"]; this.columnLicenseMaxVoice = base.Columns["LicenseMaxVoice"]; this.columnLicenseMaxVoiceMiTAI = base.Columns["LicenseMaxVoiceMiTAI"]; this.columnLicenseMaxiQueue = base.Columns["LicenseMaxiQueue"]; this.columnLicenseMaxEmail = base.Columns["LicenseMaxEmail"]; this.columnLicenseMaxOpenMedia = base.Columns["LicenseMaxOpenMedia"]; this.columnLicenseMaxMultiMediaAgents = base.Columns["LicenseMaxMultiMediaAgents"]; this.columnLicenseMaxKnowledgeBase = base.Columns["LicenseMaxKnowledgeBase"]; this.columnLicenseMaxChat = base.Columns["LicenseMaxChat"]; this.columnLicenseMaxWebCollaboration = base.Columns["LicenseMaxWebCollaboration"]; this.columnLicenseMaintenanceExpires = base.Columns["LicenseMaintenanceExpires"]; this.columnServerIPAddress = base.Columns["ServerIPAddress"]; this.columnServerAlternateHTTPPort = base.Columns["ServerAlternateHTTPPort"]; this.columnServerIsUsingSSL = base.Columns["ServerIsUsingSSL"]; this.columnMaintenace_StartStopSQL = base.Columns["Maintenace_StartStopSQL"]; this.columnMaintenance_StartStopIIS = base.Columns["Maintenance_StartStopIIS"]; this.columnSuperAdvisorPort = base.Columns["SuperAdvisorPort"]; this.columnSuperAuditorPort = base.Columns["SuperAuditorPort"]; this.columnVersion = base.Columns["Version"]; this.columnZipFilesOlderThanXDays = base.Columns["ZipFilesOlderThanXDays"]; this.columnPurgeReportsOlderThanXDays = base.Columns["PurgeReportsOlderThanXDays"]; this.columnDeleteConfigBackupFilesOlderThanXDays = base.Columns["DeleteConfigBackupFilesOlderThanXDays"]; this.columnMaintMinutes = base.Columns["MaintMinutes"]; this.columnIsDemo = base.Columns["IsDemo"]; this.columnDemoExpires = base.Columns["DemoExpires"]; this.columnSiteKey = base.Columns["SiteKey"]; this.columnIsLicensed = base.Columns["IsLicensed"]; this.columnLicenseMax6120Employees = base.Columns["LicenseMax6120Employees"]; this.columnLicenseMaxCostAllocationEmployees = base.Columns["LicenseMaxCostAllocationEmployees"]; this.columnLicenseMaxCostAllocationMediaServers = base.Columns["LicenseMaxCostAllocationMediaServers"]; this.columnCallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = base.Columns["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"]; this.columnIsLicensedFor6125 = base.Columns["IsLicensedFor6125"]; this.columnPurgeThreshold = base.Columns["PurgeThreshold"]; this.columnWarnThreshold = base.Columns["WarnThreshold"]; this.columnPurgeBackThresholdMB = base.Columns["PurgeBackThresholdMB"]; this.columnPurgingEnabled = base.Columns["PurgingEnabled"]; this.columnReclaimSQLMemoryAfterPurge = base.Columns["ReclaimSQLMemoryAfterPurge"]; this.columnIsLicensedForTrafficReporting = base.Columns["IsLicensedForTrafficReporting"]; this.columnIsLicensedForSubscriberModule = base.Columns["IsLicensedForSubscriberModule"]; this.columnAdminEmailAddress = base.Columns["AdminEmailAddress"]; this.columnCorporateLogoURL = base.Columns["CorporateLogoURL"]; this.columnPingPongProtectionMinutes = base.Columns["PingPongProtectionMinutes"]; this.columnExchangeRouterOutboundPort = base.Columns["ExchangeRouterOutboundPort"]; this.columnShowWarrantyExpiredSystemMessage = base.Columns["ShowWarrantyExpiredSystemMessage"]; this.columnNumberOfTrafficTSpans = base.Columns["NumberOfTrafficTSpans"]; this.columnNumberOfSubscriberExtns = base.Columns["NumberOfSubscriberExtns"]; this.columnMiTAIProxyServerPort = base.Columns["MiTAIProxyServerPort"]; this.columnSMTPServerAssociated = base.Columns["SMTPServerAssociated"]; this.columnEmailNotificationInterval = base.Columns["EmailNotificationInterval"]; this.columnEnableCrticalAlaram = base.Columns["EnableCrticalAlaram"]; this.columnEmployeePkey = base.Columns["EmployeePkey"]; this.columnIsCollectedDigitDisplayOn = base.Columns["IsCollectedDigitDisplayOn"]; this.columnIsScreenPopOn = base.Columns["IsScreenPopOn"]; this.columnScreenPopType = base.Columns["ScreenPopType"]; this.columnCommandLineValue = base.Columns["CommandLineValue"]; this.columnIsAgentAssociatedWithAgentGroups = base.Columns["IsAgentAssociatedWithAgentGroups"]; this.columnIsAgentGroupAssociatedWithQueues = base.Columns["IsAgentGroupAssociatedWithQueues"]; this.columnIsEmployeeIDAssociatedWithNewAgents = base.Columns["IsEmployeeIDAssociatedWithNewAgents"]; this.columnAssociateExtensionsWithMatchingID = base.Columns["AssociateExtensionsWithMatchingID"]; this.columnIsEmployeeIDAssociatedWithExtensions = base.Columns["IsEmployeeIDAssociatedWithExtensions"]; this.columnAssociateAgentsWithMatchingID = base.Columns["AssociateAgentsWithMatchingID"]; this.columnIsRemoveAgentToEmployee = base.Columns["IsRemoveAgentToEmployee"]; this.columnIsRemoveAgentToAgentGroups = base.Columns["IsRemoveAgentToAgentGroups"]; this.columnIsRemoveAgentGroupToQueue = base.Columns["IsRemoveAgentGroupToQueue"]; this.columnIsInformAgentsNoAgentGroup = base.Columns["IsInformAgentsNoAgentGroup"]; this.columnIsInformAgentGroupsNoQueues = base.Columns["IsInformAgentGroupsNoQueues"]; this.columnIsInformAgentsNoEmployees = base.Columns["IsInformAgentsNoEmployees"]; this.columnIsInformExtentsionsNoEmployees = base.Columns["IsInformExtentsionsNoEmployees"]; this.columnIsValidationRunNightly = base.Columns["IsValidationRunNightly"]; this.columnPurgeLifeCycleReportsOlderThanXDays = base.Columns["PurgeLifeCycleReportsOlderThanXDays"]; this.columnIsLifeCycleReportsOn = base.Columns["IsLifeCycleReportsOn"]; this.columnCreatedOn = base.Columns["CreatedOn"]; this.columnCreatedBy = base.Columns["CreatedBy"]; this.columnModifiedOn = base.Columns["ModifiedOn"]; this.columnModifiedBy = base.Columns["ModifiedBy"]; this.columnScreenpopOnNonACDCalls = base.Columns["ScreenpopOnNonACDCalls"]; this.columnDisplayAccountCodesInCategories = base.Columns["DisplayAccountCodesInCategories"]; }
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
            public int NumberOfTrafficTSpans { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = value; }
            public bool IsNumberOfTrafficTSpansNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn);
            public void SetNumberOfTrafficTSpansNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = Convert.DBNull;
            public int NumberOfSubscriberExtns { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = value; }
            public bool IsNumberOfSubscriberExtnsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn);
            public void SetNumberOfSubscriberExtnsNull() => this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = Convert.DBNull;
            public int MiTAIProxyServerPort { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = value; }
            public bool IsMiTAIProxyServerPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn);
            public void SetMiTAIProxyServerPortNull() => this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = Convert.DBNull;
            public System.Guid SMTPServerAssociated { get => (System.Guid)this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = value; }
            public bool IsSMTPServerAssociatedNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn);
            public void SetSMTPServerAssociatedNull() => this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = Convert.DBNull;
            public int EmailNotificationInterval { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = value; }
            public bool IsEmailNotificationIntervalNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn);
            public void SetEmailNotificationIntervalNull() => this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = Convert.DBNull;
            public bool EnableCrticalAlaram { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = value; }
            public bool IsEnableCrticalAlaramNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn);
            public void SetEnableCrticalAlaramNull() => this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = Convert.DBNull;
            public System.Guid EmployeePkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = value; }
            public bool IsEmployeePkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn);
            public void SetEmployeePkeyNull() => this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = Convert.DBNull;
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
            public string AssociateExtensionsWithMatchingID { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = value; }
            public bool IsAssociateExtensionsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn);
            public void SetAssociateExtensionsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateExtensionsWithMatchingIDColumn] = Convert.DBNull;
            public bool IsEmployeeIDAssociatedWithExtensions { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = value; }
            public bool IsIsEmployeeIDAssociatedWithExtensionsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn);
            public void SetIsEmployeeIDAssociatedWithExtensionsNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = Convert.DBNull;
            public string AssociateAgentsWithMatchingID { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = value; }
            public bool IsAssociateAgentsWithMatchingIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn);
            public void SetAssociateAgentsWithMatchingIDNull() => this[this.tabletblEnterpriseConfig_Enterprise.AssociateAgentsWithMatchingIDColumn] = Convert.DBNull;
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
            public int PurgeLifeCycleReportsOlderThanXDays { get => (int)this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn] = value; }
            public bool IsPurgeLifeCycleReportsOlderThanXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn);
            public void SetPurgeLifeCycleReportsOlderThanXDaysNull() => this[this.tabletblEnterpriseConfig_Enterprise.PurgeLifeCycleReportsOlderThanXDaysColumn] = Convert.DBNull;
            public bool IsLifeCycleReportsOn { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn] = value; }
            public bool IsIsLifeCycleReportsOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn);
            public void SetIsLifeCycleReportsOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.IsLifeCycleReportsOnColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Enterprise.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Enterprise.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Enterprise.ModifiedByColumn] = Convert.DBNull;
            public bool ScreenpopOnNonACDCalls { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn] = value; }
            public bool IsScreenpopOnNonACDCallsNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn);
            public void SetScreenpopOnNonACDCallsNull() => this[this.tabletblEnterpriseConfig_Enterprise.ScreenpopOnNonACDCallsColumn] = Convert.DBNull;
            public bool DisplayAccountCodesInCategories { get => (bool)this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn]; set => this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn] = value; }
            public bool IsDisplayAccountCodesInCategoriesNull() => this.IsNull(this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn);
            public void SetDisplayAccountCodesInCategoriesNull() => this[this.tabletblEnterpriseConfig_Enterprise.DisplayAccountCodesInCategoriesColumn] = Convert.DBNull;
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() => (tblEnterpriseConfig_SiteRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]);
        }
        public class tblEnterpriseConfig_EnterpriseRowChangeEvent : EventArgs {
            public tblEnterpriseConfig_EnterpriseRowChangeEvent(tblEnterpriseConfig_EnterpriseRow row, DataRowAction action) { Row = row; Action = action; }
            public tblEnterpriseConfig_EnterpriseRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);
        public partial class tblEnterpriseConfig_NodeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_NodeRow> {
            public tblEnterpriseConfig_NodeDataTable() : base("tblEnterpriseConfig_Node", "FKSite", typeof(System.Guid), "Pkey", typeof(System.Guid), "NodeID", typeof(int), "Name", typeof(string), "LastModified", typeof(System.DateTime), "IPAddress", typeof(string), "IPPort", typeof(int), "FKAuditHoldingCallsAfterXXSecs", typeof(int), "FKAuditPrimeLineCallsAfterXXSecs", typeof(int), "FKAuditSecondaryLineCallsAfterXXSecs", typeof(int), "IgnoreAllAgentSecondaryLines", typeof(bool), "FKNodeType", typeof(int), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "CallCosting_DefaultCarrierPlanID", typeof(System.Guid), "BindToThisIPOnly", typeof(bool), "FKClusterName", typeof(System.Guid), "FKFailOver", typeof(System.Guid), "MediaServerController", typeof(int), "UserName", typeof(string), "Password", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "DefaultCOR", typeof(int), "PrefixDigits", typeof(string), "PostfixDigits", typeof(string), "FkCountry", typeof(System.Guid), "FkAreaCode", typeof(System.Guid), "MinimumDigits", typeof(int), "MaximumDigits", typeof(int), "IsLicensedForVoice", typeof(bool), "IsLicensedForCallAccounting", typeof(bool), "CallRecorderType", typeof(string), "AgentRingingStateTime", typeof(int), "OutboundDialingPrefix", typeof(string), "CallRecorderConnectionInfo", typeof(string), "SilentMonitor", typeof(string), "IsHistorical", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "MisyncSkipSync", typeof(bool), "MisyncLastSyncTime", typeof(System.DateTime), "EnabledForAlarms", typeof(bool), "AllowAgentPreview", typeof(bool), "ReplyTemplateLocation", typeof(string), "DataAlarmTimeOutMinutes", typeof(int), "FKSchedule", typeof(System.Guid), "IsTraceReportingEnabled", typeof(bool), "Is24HourEnabled", typeof(bool), "MkbDndStartOnlyAfterCallIsOver", typeof(bool), "DoCreditNonAnsOutboundCalls", typeof(bool), "RingtoneAudioFile", typeof(string), "FKInboundRoutingWorkflow", typeof(System.Guid), "FKOutboundRoutingWorkflow", typeof(System.Guid), "SubnetMask", typeof(string), "FKAgentGreetingWorkflow", typeof(System.Guid), "MediaState", typeof(int), "FKMusicOnHoldPlaylist", typeof(System.Guid), "FKResponseRoutingWorkflow", typeof(System.Guid), "CloudlinkEnabled", typeof(bool), "EnableManualSummary", typeof(bool), "EnableMaintenanceSummary", typeof(bool)) { }
            internal tblEnterpriseConfig_NodeDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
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
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Node.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Node.FKSiteColumn] = Convert.DBNull;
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
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() => (tblEnterpriseConfig_SiteRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]);
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row[] GettblEnterpriseConfig_Node_Attributes_Callator5000Rows() => (tblEnterpriseConfig_Node_Attributes_Callator5000Row[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode"]);
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]); }
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow> {
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable() : base("tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SecondsToDelayOpen", typeof(int), "MaxMessagePerSecond", typeof(int), "FKAutoSyncMinutes", typeof(int), "FKMiTAIRunTimeVersion", typeof(int), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "ClusterID", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), "RunSimulationMiTAIIsConnected", typeof(bool), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "CalcRingState", typeof(bool), "MiTAIPort", typeof(int), "TrafficComportSettings", typeof(string), "HasACDHotDesking", typeof(bool), "IPAddress_SCR1", typeof(string), "IPAddress_SCR2", typeof(string), "MaxMitaiMonitors", typeof(int), "ClusterIdDigits", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsInGdmMode", typeof(bool), "PbxVersion", typeof(string), "MaxWorkTimerSeconds", typeof(int), "PrimaryNodeId", typeof(string)) { }
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SecondsToDelayOpenColumn => Columns["SecondsToDelayOpen"];
            public DataColumn MaxMessagePerSecondColumn => Columns["MaxMessagePerSecond"];
            public DataColumn FKAutoSyncMinutesColumn => Columns["FKAutoSyncMinutes"];
            public DataColumn FKMiTAIRunTimeVersionColumn => Columns["FKMiTAIRunTimeVersion"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
            public DataColumn RunSimulationMiTAIIsConnectedColumn => Columns["RunSimulationMiTAIIsConnected"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn MiTAIPortColumn => Columns["MiTAIPort"];
            public DataColumn TrafficComportSettingsColumn => Columns["TrafficComportSettings"];
            public DataColumn HasACDHotDeskingColumn => Columns["HasACDHotDesking"];
            public DataColumn IPAddress_SCR1Column => Columns["IPAddress_SCR1"];
            public DataColumn IPAddress_SCR2Column => Columns["IPAddress_SCR2"];
            public DataColumn MaxMitaiMonitorsColumn => Columns["MaxMitaiMonitors"];
            public DataColumn ClusterIdDigitsColumn => Columns["ClusterIdDigits"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn IsInGdmModeColumn => Columns["IsInGdmMode"];
            public DataColumn PbxVersionColumn => Columns["PbxVersion"];
            public DataColumn MaxWorkTimerSecondsColumn => Columns["MaxWorkTimerSeconds"];
            public DataColumn PrimaryNodeIdColumn => Columns["PrimaryNodeId"];
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow() => (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
            internal tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = (tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsMDREnabledColumn] = Convert.DBNull;
            public int SecondsToDelayOpen { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn] = value; }
            public bool IsSecondsToDelayOpenNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn);
            public void SetSecondsToDelayOpenNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SecondsToDelayOpenColumn] = Convert.DBNull;
            public int MaxMessagePerSecond { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn] = value; }
            public bool IsMaxMessagePerSecondNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn);
            public void SetMaxMessagePerSecondNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMessagePerSecondColumn] = Convert.DBNull;
            public int FKAutoSyncMinutes { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn] = value; }
            public bool IsFKAutoSyncMinutesNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn);
            public void SetFKAutoSyncMinutesNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKAutoSyncMinutesColumn] = Convert.DBNull;
            public int FKMiTAIRunTimeVersion { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn] = value; }
            public bool IsFKMiTAIRunTimeVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn);
            public void SetFKMiTAIRunTimeVersionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKMiTAIRunTimeVersionColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.SMDRComportSettingsColumn] = Convert.DBNull;
            public string ACDComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn] = value; }
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ACDComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIDColumn] = Convert.DBNull;
            public bool FileAllACDStreamRedundantEvents { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn] = value; }
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value; }
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public bool RunSimulationMiTAIIsConnected { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn] = value; }
            public bool IsRunSimulationMiTAIIsConnectedNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn);
            public void SetRunSimulationMiTAIIsConnectedNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationMiTAIIsConnectedColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.RunInSimulationModeColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CalcRingStateColumn] = Convert.DBNull;
            public int MiTAIPort { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn] = value; }
            public bool IsMiTAIPortNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn);
            public void SetMiTAIPortNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MiTAIPortColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.TrafficComportSettingsColumn] = Convert.DBNull;
            public bool HasACDHotDesking { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn] = value; }
            public bool IsHasACDHotDeskingNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn);
            public void SetHasACDHotDeskingNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.HasACDHotDeskingColumn] = Convert.DBNull;
            public string IPAddress_SCR1 { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column] = value; }
            public bool IsIPAddress_SCR1Null() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column);
            public void SetIPAddress_SCR1Null() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR1Column] = Convert.DBNull;
            public string IPAddress_SCR2 { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column] = value; }
            public bool IsIPAddress_SCR2Null() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column);
            public void SetIPAddress_SCR2Null() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IPAddress_SCR2Column] = Convert.DBNull;
            public int MaxMitaiMonitors { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn] = value; }
            public bool IsMaxMitaiMonitorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn);
            public void SetMaxMitaiMonitorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxMitaiMonitorsColumn] = Convert.DBNull;
            public string ClusterIdDigits { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn] = value; }
            public bool IsClusterIdDigitsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn);
            public void SetClusterIdDigitsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ClusterIdDigitsColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsInGdmMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn] = value; }
            public bool IsIsInGdmModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn);
            public void SetIsInGdmModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.IsInGdmModeColumn] = Convert.DBNull;
            public string PbxVersion { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn] = value; }
            public bool IsPbxVersionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn);
            public void SetPbxVersionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PbxVersionColumn] = Convert.DBNull;
            public int MaxWorkTimerSeconds { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn] = value; }
            public bool IsMaxWorkTimerSecondsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn);
            public void SetMaxWorkTimerSecondsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.MaxWorkTimerSecondsColumn] = Convert.DBNull;
            public string PrimaryNodeId { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn] = value; }
            public bool IsPrimaryNodeIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn);
            public void SetPrimaryNodeIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.PrimaryNodeIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_ExchangeRow> {
            public tblEnterpriseConfig_Node_Attributes_ExchangeDataTable() : base("tblEnterpriseConfig_Node_Attributes_Exchange", "FKNode", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_ExchangeDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public tblEnterpriseConfig_Node_Attributes_ExchangeRow NewtblEnterpriseConfig_Node_Attributes_ExchangeRow() => (tblEnterpriseConfig_Node_Attributes_ExchangeRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_ExchangeRow(tblEnterpriseConfig_Node_Attributes_ExchangeRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_ExchangeRow(tblEnterpriseConfig_Node_Attributes_ExchangeRow row) => Rows.Remove(row);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_ExchangeRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tabletblEnterpriseConfig_Node_Attributes_Exchange;
            internal tblEnterpriseConfig_Node_Attributes_ExchangeRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_Exchange = (tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200DataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX200Row> {
            public tblEnterpriseConfig_Node_Attributes_SX200DataTable() : base("tblEnterpriseConfig_Node_Attributes_SX200", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SMDRComportSettings", typeof(string), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "ClusterID", typeof(string), "Is24HourClockFormat", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX200DataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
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
            public tblEnterpriseConfig_Node_Attributes_SX200Row NewtblEnterpriseConfig_Node_Attributes_SX200Row() => (tblEnterpriseConfig_Node_Attributes_SX200Row)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX200Row(tblEnterpriseConfig_Node_Attributes_SX200Row row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX200Row(tblEnterpriseConfig_Node_Attributes_SX200Row row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SX200Row FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX200Row)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200Row : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX200DataTable tabletblEnterpriseConfig_Node_Attributes_SX200;
            internal tblEnterpriseConfig_Node_Attributes_SX200Row(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX200 = (tblEnterpriseConfig_Node_Attributes_SX200DataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.IsMDREnabledColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.SMDRComportSettingsColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.RunInSimulationModeColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CalcRingStateColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.TrafficComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ClusterIDColumn] = Convert.DBNull;
            public bool Is24HourClockFormat { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.Is24HourClockFormatColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.Is24HourClockFormatColumn] = value; }
            public bool IsIs24HourClockFormatNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.Is24HourClockFormatColumn);
            public void SetIs24HourClockFormatNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.Is24HourClockFormatColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX2000ACDRow> {
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX2000ACD", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "ClusterID", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "IsRedundencyEnabled", typeof(bool), "RedundantIP", typeof(string), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "VT100Connection", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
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
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000ACDRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
            internal tblEnterpriseConfig_Node_Attributes_SX2000ACDRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = (tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsMDREnabledColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.SMDRComportSettingsColumn] = Convert.DBNull;
            public string ACDComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn] = value; }
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ACDComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ClusterIDColumn] = Convert.DBNull;
            public bool FileAllACDStreamRedundantEvents { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn] = value; }
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value; }
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RunInSimulationModeColumn] = Convert.DBNull;
            public bool IsRedundencyEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn] = value; }
            public bool IsIsRedundencyEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn);
            public void SetIsRedundencyEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.IsRedundencyEnabledColumn] = Convert.DBNull;
            public string RedundantIP { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn] = value; }
            public bool IsRedundantIPNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn);
            public void SetRedundantIPNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.RedundantIPColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CalcRingStateColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.TrafficComportSettingsColumn] = Convert.DBNull;
            public string VT100Connection { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = value; }
            public bool IsVT100ConnectionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn);
            public void SetVT100ConnectionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.VT100ConnectionColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow> {
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX2000MiTAI", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SecondsToDelayOpen", typeof(int), "MaxMessagePerSecond", typeof(int), "FKAutoSyncMinutes", typeof(int), "FKMiTAIRunTimeVersion", typeof(int), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "ClusterID", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), "RunSimulationMiTAIIsConnected", typeof(bool), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(int), "IsRedundencyEnabled", typeof(bool), "RedundantIP", typeof(string), "CalcRingState", typeof(bool), "MiTAIPort", typeof(int), "MiTAIIP", typeof(string), "TrafficComportSettings", typeof(string), "VT100Connection", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SecondsToDelayOpenColumn => Columns["SecondsToDelayOpen"];
            public DataColumn MaxMessagePerSecondColumn => Columns["MaxMessagePerSecond"];
            public DataColumn FKAutoSyncMinutesColumn => Columns["FKAutoSyncMinutes"];
            public DataColumn FKMiTAIRunTimeVersionColumn => Columns["FKMiTAIRunTimeVersion"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
            public DataColumn RunSimulationMiTAIIsConnectedColumn => Columns["RunSimulationMiTAIIsConnected"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn IsRedundencyEnabledColumn => Columns["IsRedundencyEnabled"];
            public DataColumn RedundantIPColumn => Columns["RedundantIP"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn MiTAIPortColumn => Columns["MiTAIPort"];
            public DataColumn MiTAIIPColumn => Columns["MiTAIIP"];
            public DataColumn TrafficComportSettingsColumn => Columns["TrafficComportSettings"];
            public DataColumn VT100ConnectionColumn => Columns["VT100Connection"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow NewtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow() => (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
            internal tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = (tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.IsMDREnabledColumn] = Convert.DBNull;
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
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX2000UCDRow> {
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX2000UCD", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SMDRComportSettings", typeof(string), "ClusterID", typeof(string), "RunInSimulationMode", typeof(bool), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "IsRedundencyEnabled", typeof(bool), "RedundantIP", typeof(string), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "VT100Connection", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ClusterIDColumn => Columns["ClusterID"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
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
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow NewtblEnterpriseConfig_Node_Attributes_SX2000UCDRow() => (tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX2000UCDRow(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX2000UCDRow(tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX2000UCDRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX2000UCDRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000UCD;
            internal tblEnterpriseConfig_Node_Attributes_SX2000UCDRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = (tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsMDREnabledColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.SMDRComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ClusterIDColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunInSimulationModeColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationEndTimeColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public bool IsRedundencyEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsRedundencyEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsRedundencyEnabledColumn] = value; }
            public bool IsIsRedundencyEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsRedundencyEnabledColumn);
            public void SetIsRedundencyEnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.IsRedundencyEnabledColumn] = Convert.DBNull;
            public string RedundantIP { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RedundantIPColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RedundantIPColumn] = value; }
            public bool IsRedundantIPNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RedundantIPColumn);
            public void SetRedundantIPNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.RedundantIPColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CalcRingStateColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.TrafficComportSettingsColumn] = Convert.DBNull;
            public string VT100Connection { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.VT100ConnectionColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.VT100ConnectionColumn] = value; }
            public bool IsVT100ConnectionNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.VT100ConnectionColumn);
            public void SetVT100ConnectionNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.VT100ConnectionColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_SX200RTRow> {
            public tblEnterpriseConfig_Node_Attributes_SX200RTDataTable() : base("tblEnterpriseConfig_Node_Attributes_SX200RT", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "IsMDREnabled", typeof(bool), "SMDRComportSettings", typeof(string), "ACDComportSettings", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreACDRTSeqErrorsAsRecordErrors", typeof(bool), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "CalcRingState", typeof(bool), "TrafficComportSettings", typeof(string), "ClusterID", typeof(string), "Is24HourClockFormat", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_SX200RTDataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn IsMDREnabledColumn => Columns["IsMDREnabled"];
            public DataColumn SMDRComportSettingsColumn => Columns["SMDRComportSettings"];
            public DataColumn ACDComportSettingsColumn => Columns["ACDComportSettings"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreACDRTSeqErrorsAsRecordErrorsColumn => Columns["IgnoreACDRTSeqErrorsAsRecordErrors"];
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
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow NewtblEnterpriseConfig_Node_Attributes_SX200RTRow() => (tblEnterpriseConfig_Node_Attributes_SX200RTRow)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_SX200RTRow(tblEnterpriseConfig_Node_Attributes_SX200RTRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_SX200RTRow(tblEnterpriseConfig_Node_Attributes_SX200RTRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_SX200RTRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_SX200RTRow : DataRow {
            private tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tabletblEnterpriseConfig_Node_Attributes_SX200RT;
            internal tblEnterpriseConfig_Node_Attributes_SX200RTRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = (tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.PkeyColumn] = Convert.DBNull;
            public bool IsMDREnabled { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IsMDREnabledColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IsMDREnabledColumn] = value; }
            public bool IsIsMDREnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IsMDREnabledColumn);
            public void SetIsMDREnabledNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IsMDREnabledColumn] = Convert.DBNull;
            public string SMDRComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn] = value; }
            public bool IsSMDRComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn);
            public void SetSMDRComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.SMDRComportSettingsColumn] = Convert.DBNull;
            public string ACDComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ACDComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ACDComportSettingsColumn] = value; }
            public bool IsACDComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ACDComportSettingsColumn);
            public void SetACDComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ACDComportSettingsColumn] = Convert.DBNull;
            public bool FileAllACDStreamRedundantEvents { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FileAllACDStreamRedundantEventsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FileAllACDStreamRedundantEventsColumn] = value; }
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IgnoreACDRTSeqErrorsAsRecordErrors { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IgnoreACDRTSeqErrorsAsRecordErrorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = value; }
            public bool IsIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IgnoreACDRTSeqErrorsAsRecordErrorsColumn);
            public void SetIgnoreACDRTSeqErrorsAsRecordErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.IgnoreACDRTSeqErrorsAsRecordErrorsColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.RunInSimulationModeColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CalcRingStateColumn] = Convert.DBNull;
            public string TrafficComportSettings { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn] = value; }
            public bool IsTrafficComportSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn);
            public void SetTrafficComportSettingsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.TrafficComportSettingsColumn] = Convert.DBNull;
            public string ClusterID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn] = value; }
            public bool IsClusterIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn);
            public void SetClusterIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ClusterIDColumn] = Convert.DBNull;
            public bool Is24HourClockFormat { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn] = value; }
            public bool IsIs24HourClockFormatNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn);
            public void SetIs24HourClockFormatNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Is24HourClockFormatColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.ModifiedByClientIdColumn] = Convert.DBNull;
        }
        public partial class tblEnterpriseConfig_SiteDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_SiteRow> {
            public tblEnterpriseConfig_SiteDataTable() : base("tblEnterpriseConfig_Site", "Pkey", typeof(System.Guid), "FKEnterprise", typeof(System.Guid), "FKNodeToClockAgainst", typeof(System.Guid), "FKSmtpServer", typeof(System.Guid), "Name", typeof(string), "IsSmartAlgorithmsEnabled", typeof(bool), "FKTimeZone", typeof(int), "MailServer", typeof(string), "FKLanguage", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "EnableCCCChat", typeof(bool), "FKCallbackSettings", typeof(System.Guid), "FKDefaultServer", typeof(System.Guid), "VWMDefaultDestination", typeof(string), "VWMDefaultDestinationType", typeof(int), "IsAgentGreetingEnabled", typeof(bool), "SetReasonCodeInCollaboration", typeof(bool), "VWMLicense", typeof(int), "DaysBeforeResolvingCasesWaitingForCustomerInput", typeof(int), "DaysBeforeClosingResolvedCases", typeof(int), "MaxDaysToSearchBackForReusableOpenCase", typeof(int)) { }
            internal tblEnterpriseConfig_SiteDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKEnterpriseColumn => Columns["FKEnterprise"];
            public DataColumn FKNodeToClockAgainstColumn => Columns["FKNodeToClockAgainst"];
            public DataColumn FKSmtpServerColumn => Columns["FKSmtpServer"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn IsSmartAlgorithmsEnabledColumn => Columns["IsSmartAlgorithmsEnabled"];
            public DataColumn FKTimeZoneColumn => Columns["FKTimeZone"];
            public DataColumn MailServerColumn => Columns["MailServer"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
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
            public System.Guid FKSmtpServer { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = value; }
            public bool IsFKSmtpServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            public void SetFKSmtpServerNull() => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = Convert.DBNull;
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
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() => (tblEnterpriseConfig_NodeRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]);
            public tblEnterpriseConfig_Site_PriorityRow[] GettblEnterpriseConfig_Site_PriorityRows() => (tblEnterpriseConfig_Site_PriorityRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"]);
            public tblEnterpriseConfig_EnterpriseRow tblEnterpriseConfig_EnterpriseRow { get => (tblEnterpriseConfig_EnterpriseRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"]); }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"]); }
            public tblSmtpServersRow tblSmtpServersRow { get => (tblSmtpServersRow)this.GetParentRow(this.Table.ParentRelations["FK_tblSmtpServers_tblEnterpriseConfig_Site"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblSmtpServers_tblEnterpriseConfig_Site"]); }
        }
        public partial class tblEnterpriseConfig_Site_PriorityDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Site_PriorityRow> {
            public tblEnterpriseConfig_Site_PriorityDataTable() : base("tblEnterpriseConfig_Site_Priority", "FKSite", typeof(System.Guid), "Priority1MediaType", typeof(int), "Priority2MediaType", typeof(int), "Priority3MediaType", typeof(int), "Priority4MediaType", typeof(int), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Site_PriorityDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn Priority1MediaTypeColumn => Columns["Priority1MediaType"];
            public DataColumn Priority2MediaTypeColumn => Columns["Priority2MediaType"];
            public DataColumn Priority3MediaTypeColumn => Columns["Priority3MediaType"];
            public DataColumn Priority4MediaTypeColumn => Columns["Priority4MediaType"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Site_PriorityRow NewtblEnterpriseConfig_Site_PriorityRow() => (tblEnterpriseConfig_Site_PriorityRow)NewRow();
            public void AddtblEnterpriseConfig_Site_PriorityRow(tblEnterpriseConfig_Site_PriorityRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Site_PriorityRow(tblEnterpriseConfig_Site_PriorityRow row) => Rows.Remove(row);
        }
        public partial class tblEnterpriseConfig_Site_PriorityRow : DataRow {
            private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
            internal tblEnterpriseConfig_Site_PriorityRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Site_Priority = (tblEnterpriseConfig_Site_PriorityDataTable)this.Table; }
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn] = Convert.DBNull;
            public int Priority1MediaType { get => (int)this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = value; }
            public bool IsPriority1MediaTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn);
            public void SetPriority1MediaTypeNull() => this[this.tabletblEnterpriseConfig_Site_Priority.Priority1MediaTypeColumn] = Convert.DBNull;
            public int Priority2MediaType { get => (int)this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = value; }
            public bool IsPriority2MediaTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn);
            public void SetPriority2MediaTypeNull() => this[this.tabletblEnterpriseConfig_Site_Priority.Priority2MediaTypeColumn] = Convert.DBNull;
            public int Priority3MediaType { get => (int)this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = value; }
            public bool IsPriority3MediaTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn);
            public void SetPriority3MediaTypeNull() => this[this.tabletblEnterpriseConfig_Site_Priority.Priority3MediaTypeColumn] = Convert.DBNull;
            public int Priority4MediaType { get => (int)this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = value; }
            public bool IsPriority4MediaTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn);
            public void SetPriority4MediaTypeNull() => this[this.tabletblEnterpriseConfig_Site_Priority.Priority4MediaTypeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site_Priority.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site_Priority.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"]); }
        }
        public partial class tblSmtpServersDataTable : DSYourSite.DSYourSiteTable<tblSmtpServersRow> {
            public tblSmtpServersDataTable() : base("tblSmtpServers", "Pkey", typeof(System.Guid), "SmtpServerName", typeof(string), "SmtpPort", typeof(int), "EnableSSL", typeof(bool), "Username", typeof(string), "Password", typeof(string), "FromEmailAddress", typeof(string), "IsDefault", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "IsSMTPAutheticationRequired", typeof(bool), "FromName", typeof(string), "Domain", typeof(string), "IncommingServerName", typeof(string), "IncommingServerProtocol", typeof(string), "IsServerActive", typeof(bool), "MailServerName", typeof(string), "OutgoingConnectionTimeout", typeof(int), "IncommingPort", typeof(int), "IncommingEnableTLS", typeof(bool), "IncommingConnectionTimeout", typeof(int), "IncommingUsername", typeof(string), "IncommingPassword", typeof(string), "IncommingDomain", typeof(string), "IncommingUserInfoSameAsOutgoingUserInfo", typeof(bool), "IncommingFolder", typeof(string), "EmailAliases", typeof(string), "FKSite", typeof(System.Guid), "OAuthClientId", typeof(string), "OAuthTenantId", typeof(string), "OAuthClientSecret", typeof(string), "OAuthServer", typeof(string), "OAuthUsername", typeof(string), "EnableRebexTestIncomingConnectionLogs", typeof(bool), "EnableRebexTestOutgoingConnectionLogs", typeof(bool), "OutgoingServerProtocol", typeof(string), "OAuthServiceAccountKey", typeof(string)) { }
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
            public DataColumn IncommingServerNameColumn => Columns["IncommingServerName"];
            public DataColumn IncommingServerProtocolColumn => Columns["IncommingServerProtocol"];
            public DataColumn IsServerActiveColumn => Columns["IsServerActive"];
            public DataColumn MailServerNameColumn => Columns["MailServerName"];
            public DataColumn OutgoingConnectionTimeoutColumn => Columns["OutgoingConnectionTimeout"];
            public DataColumn IncommingPortColumn => Columns["IncommingPort"];
            public DataColumn IncommingEnableTLSColumn => Columns["IncommingEnableTLS"];
            public DataColumn IncommingConnectionTimeoutColumn => Columns["IncommingConnectionTimeout"];
            public DataColumn IncommingUsernameColumn => Columns["IncommingUsername"];
            public DataColumn IncommingPasswordColumn => Columns["IncommingPassword"];
            public DataColumn IncommingDomainColumn => Columns["IncommingDomain"];
            public DataColumn IncommingUserInfoSameAsOutgoingUserInfoColumn => Columns["IncommingUserInfoSameAsOutgoingUserInfo"];
            public DataColumn IncommingFolderColumn => Columns["IncommingFolder"];
            public DataColumn EmailAliasesColumn => Columns["EmailAliases"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn OAuthClientIdColumn => Columns["OAuthClientId"];
            public DataColumn OAuthTenantIdColumn => Columns["OAuthTenantId"];
            public DataColumn OAuthClientSecretColumn => Columns["OAuthClientSecret"];
            public DataColumn OAuthServerColumn => Columns["OAuthServer"];
            public DataColumn OAuthUsernameColumn => Columns["OAuthUsername"];
            public DataColumn EnableRebexTestIncomingConnectionLogsColumn => Columns["EnableRebexTestIncomingConnectionLogs"];
            public DataColumn EnableRebexTestOutgoingConnectionLogsColumn => Columns["EnableRebexTestOutgoingConnectionLogs"];
            public DataColumn OutgoingServerProtocolColumn => Columns["OutgoingServerProtocol"];
            public DataColumn OAuthServiceAccountKeyColumn => Columns["OAuthServiceAccountKey"];
            public tblSmtpServersRow NewtblSmtpServersRow() => (tblSmtpServersRow)NewRow();
            public void AddtblSmtpServersRow(tblSmtpServersRow row) => Rows.Add(row);
            public void RemovetblSmtpServersRow(tblSmtpServersRow row) => Rows.Remove(row);
            public tblSmtpServersRow FindByPkey(System.Guid Pkey) => (tblSmtpServersRow)Rows.Find(Pkey);
        }
        public partial class tblSmtpServersRow : DataRow {
            private tblSmtpServersDataTable tabletblSmtpServers;
            internal tblSmtpServersRow(DataRowBuilder rb) : base(rb) { this.tabletblSmtpServers = (tblSmtpServersDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblSmtpServers.PkeyColumn]; set => this[this.tabletblSmtpServers.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblSmtpServers.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblSmtpServers.PkeyColumn] = Convert.DBNull;
            public string SmtpServerName { get => (string)this[this.tabletblSmtpServers.SmtpServerNameColumn]; set => this[this.tabletblSmtpServers.SmtpServerNameColumn] = value; }
            public bool IsSmtpServerNameNull() => this.IsNull(this.tabletblSmtpServers.SmtpServerNameColumn);
            public void SetSmtpServerNameNull() => this[this.tabletblSmtpServers.SmtpServerNameColumn] = Convert.DBNull;
            public int SmtpPort { get => (int)this[this.tabletblSmtpServers.SmtpPortColumn]; set => this[this.tabletblSmtpServers.SmtpPortColumn] = value; }
            public bool IsSmtpPortNull() => this.IsNull(this.tabletblSmtpServers.SmtpPortColumn);
            public void SetSmtpPortNull() => this[this.tabletblSmtpServers.SmtpPortColumn] = Convert.DBNull;
            public bool EnableSSL { get => (bool)this[this.tabletblSmtpServers.EnableSSLColumn]; set => this[this.tabletblSmtpServers.EnableSSLColumn] = value; }
            public bool IsEnableSSLNull() => this.IsNull(this.tabletblSmtpServers.EnableSSLColumn);
            public void SetEnableSSLNull() => this[this.tabletblSmtpServers.EnableSSLColumn] = Convert.DBNull;
            public string Username { get => (string)this[this.tabletblSmtpServers.UsernameColumn]; set => this[this.tabletblSmtpServers.UsernameColumn] = value; }
            public bool IsUsernameNull() => this.IsNull(this.tabletblSmtpServers.UsernameColumn);
            public void SetUsernameNull() => this[this.tabletblSmtpServers.UsernameColumn] = Convert.DBNull;
            public string Password { get => (string)this[this.tabletblSmtpServers.PasswordColumn]; set => this[this.tabletblSmtpServers.PasswordColumn] = value; }
            public bool IsPasswordNull() => this.IsNull(this.tabletblSmtpServers.PasswordColumn);
            public void SetPasswordNull() => this[this.tabletblSmtpServers.PasswordColumn] = Convert.DBNull;
            public string FromEmailAddress { get => (string)this[this.tabletblSmtpServers.FromEmailAddressColumn]; set => this[this.tabletblSmtpServers.FromEmailAddressColumn] = value; }
            public bool IsFromEmailAddressNull() => this.IsNull(this.tabletblSmtpServers.FromEmailAddressColumn);
            public void SetFromEmailAddressNull() => this[this.tabletblSmtpServers.FromEmailAddressColumn] = Convert.DBNull;
            public bool IsDefault { get => (bool)this[this.tabletblSmtpServers.IsDefaultColumn]; set => this[this.tabletblSmtpServers.IsDefaultColumn] = value; }
            public bool IsIsDefaultNull() => this.IsNull(this.tabletblSmtpServers.IsDefaultColumn);
            public void SetIsDefaultNull() => this[this.tabletblSmtpServers.IsDefaultColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblSmtpServers.CreatedOnColumn]; set => this[this.tabletblSmtpServers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblSmtpServers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblSmtpServers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblSmtpServers.CreatedByColumn]; set => this[this.tabletblSmtpServers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblSmtpServers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblSmtpServers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblSmtpServers.ModifiedOnColumn]; set => this[this.tabletblSmtpServers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblSmtpServers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblSmtpServers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblSmtpServers.ModifiedByColumn]; set => this[this.tabletblSmtpServers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblSmtpServers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblSmtpServers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblSmtpServers.CreatedByClientIdColumn]; set => this[this.tabletblSmtpServers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblSmtpServers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblSmtpServers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblSmtpServers.ModifiedByClientIdColumn]; set => this[this.tabletblSmtpServers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblSmtpServers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblSmtpServers.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool IsSMTPAutheticationRequired { get => (bool)this[this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn]; set => this[this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn] = value; }
            public bool IsIsSMTPAutheticationRequiredNull() => this.IsNull(this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn);
            public void SetIsSMTPAutheticationRequiredNull() => this[this.tabletblSmtpServers.IsSMTPAutheticationRequiredColumn] = Convert.DBNull;
            public string FromName { get => (string)this[this.tabletblSmtpServers.FromNameColumn]; set => this[this.tabletblSmtpServers.FromNameColumn] = value; }
            public bool IsFromNameNull() => this.IsNull(this.tabletblSmtpServers.FromNameColumn);
            public void SetFromNameNull() => this[this.tabletblSmtpServers.FromNameColumn] = Convert.DBNull;
            public string Domain { get => (string)this[this.tabletblSmtpServers.DomainColumn]; set => this[this.tabletblSmtpServers.DomainColumn] = value; }
            public bool IsDomainNull() => this.IsNull(this.tabletblSmtpServers.DomainColumn);
            public void SetDomainNull() => this[this.tabletblSmtpServers.DomainColumn] = Convert.DBNull;
            public string IncommingServerName { get => (string)this[this.tabletblSmtpServers.IncommingServerNameColumn]; set => this[this.tabletblSmtpServers.IncommingServerNameColumn] = value; }
            public bool IsIncommingServerNameNull() => this.IsNull(this.tabletblSmtpServers.IncommingServerNameColumn);
            public void SetIncommingServerNameNull() => this[this.tabletblSmtpServers.IncommingServerNameColumn] = Convert.DBNull;
            public string IncommingServerProtocol { get => (string)this[this.tabletblSmtpServers.IncommingServerProtocolColumn]; set => this[this.tabletblSmtpServers.IncommingServerProtocolColumn] = value; }
            public bool IsIncommingServerProtocolNull() => this.IsNull(this.tabletblSmtpServers.IncommingServerProtocolColumn);
            public void SetIncommingServerProtocolNull() => this[this.tabletblSmtpServers.IncommingServerProtocolColumn] = Convert.DBNull;
            public bool IsServerActive { get => (bool)this[this.tabletblSmtpServers.IsServerActiveColumn]; set => this[this.tabletblSmtpServers.IsServerActiveColumn] = value; }
            public bool IsIsServerActiveNull() => this.IsNull(this.tabletblSmtpServers.IsServerActiveColumn);
            public void SetIsServerActiveNull() => this[this.tabletblSmtpServers.IsServerActiveColumn] = Convert.DBNull;
            public string MailServerName { get => (string)this[this.tabletblSmtpServers.MailServerNameColumn]; set => this[this.tabletblSmtpServers.MailServerNameColumn] = value; }
            public bool IsMailServerNameNull() => this.IsNull(this.tabletblSmtpServers.MailServerNameColumn);
            public void SetMailServerNameNull() => this[this.tabletblSmtpServers.MailServerNameColumn] = Convert.DBNull;
            public int OutgoingConnectionTimeout { get => (int)this[this.tabletblSmtpServers.OutgoingConnectionTimeoutColumn]; set => this[this.tabletblSmtpServers.OutgoingConnectionTimeoutColumn] = value; }
            public bool IsOutgoingConnectionTimeoutNull() => this.IsNull(this.tabletblSmtpServers.OutgoingConnectionTimeoutColumn);
            public void SetOutgoingConnectionTimeoutNull() => this[this.tabletblSmtpServers.OutgoingConnectionTimeoutColumn] = Convert.DBNull;
            public int IncommingPort { get => (int)this[this.tabletblSmtpServers.IncommingPortColumn]; set => this[this.tabletblSmtpServers.IncommingPortColumn] = value; }
            public bool IsIncommingPortNull() => this.IsNull(this.tabletblSmtpServers.IncommingPortColumn);
            public void SetIncommingPortNull() => this[this.tabletblSmtpServers.IncommingPortColumn] = Convert.DBNull;
            public bool IncommingEnableTLS { get => (bool)this[this.tabletblSmtpServers.IncommingEnableTLSColumn]; set => this[this.tabletblSmtpServers.IncommingEnableTLSColumn] = value; }
            public bool IsIncommingEnableTLSNull() => this.IsNull(this.tabletblSmtpServers.IncommingEnableTLSColumn);
            public void SetIncommingEnableTLSNull() => this[this.tabletblSmtpServers.IncommingEnableTLSColumn] = Convert.DBNull;
            public int IncommingConnectionTimeout { get => (int)this[this.tabletblSmtpServers.IncommingConnectionTimeoutColumn]; set => this[this.tabletblSmtpServers.IncommingConnectionTimeoutColumn] = value; }
            public bool IsIncommingConnectionTimeoutNull() => this.IsNull(this.tabletblSmtpServers.IncommingConnectionTimeoutColumn);
            public void SetIncommingConnectionTimeoutNull() => this[this.tabletblSmtpServers.IncommingConnectionTimeoutColumn] = Convert.DBNull;
            public string IncommingUsername { get => (string)this[this.tabletblSmtpServers.IncommingUsernameColumn]; set => this[this.tabletblSmtpServers.IncommingUsernameColumn] = value; }
            public bool IsIncommingUsernameNull() => this.IsNull(this.tabletblSmtpServers.IncommingUsernameColumn);
            public void SetIncommingUsernameNull() => this[this.tabletblSmtpServers.IncommingUsernameColumn] = Convert.DBNull;
            public string IncommingPassword { get => (string)this[this.tabletblSmtpServers.IncommingPasswordColumn]; set => this[this.tabletblSmtpServers.IncommingPasswordColumn] = value; }
            public bool IsIncommingPasswordNull() => this.IsNull(this.tabletblSmtpServers.IncommingPasswordColumn);
            public void SetIncommingPasswordNull() => this[this.tabletblSmtpServers.IncommingPasswordColumn] = Convert.DBNull;
            public string IncommingDomain { get => (string)this[this.tabletblSmtpServers.IncommingDomainColumn]; set => this[this.tabletblSmtpServers.IncommingDomainColumn] = value; }
            public bool IsIncommingDomainNull() => this.IsNull(this.tabletblSmtpServers.IncommingDomainColumn);
            public void SetIncommingDomainNull() => this[this.tabletblSmtpServers.IncommingDomainColumn] = Convert.DBNull;
            public bool IncommingUserInfoSameAsOutgoingUserInfo { get => (bool)this[this.tabletblSmtpServers.IncommingUserInfoSameAsOutgoingUserInfoColumn]; set => this[this.tabletblSmtpServers.IncommingUserInfoSameAsOutgoingUserInfoColumn] = value; }
            public bool IsIncommingUserInfoSameAsOutgoingUserInfoNull() => this.IsNull(this.tabletblSmtpServers.IncommingUserInfoSameAsOutgoingUserInfoColumn);
            public void SetIncommingUserInfoSameAsOutgoingUserInfoNull() => this[this.tabletblSmtpServers.IncommingUserInfoSameAsOutgoingUserInfoColumn] = Convert.DBNull;
            public string IncommingFolder { get => (string)this[this.tabletblSmtpServers.IncommingFolderColumn]; set => this[this.tabletblSmtpServers.IncommingFolderColumn] = value; }
            public bool IsIncommingFolderNull() => this.IsNull(this.tabletblSmtpServers.IncommingFolderColumn);
            public void SetIncommingFolderNull() => this[this.tabletblSmtpServers.IncommingFolderColumn] = Convert.DBNull;
            public string EmailAliases { get => (string)this[this.tabletblSmtpServers.EmailAliasesColumn]; set => this[this.tabletblSmtpServers.EmailAliasesColumn] = value; }
            public bool IsEmailAliasesNull() => this.IsNull(this.tabletblSmtpServers.EmailAliasesColumn);
            public void SetEmailAliasesNull() => this[this.tabletblSmtpServers.EmailAliasesColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblSmtpServers.FKSiteColumn]; set => this[this.tabletblSmtpServers.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblSmtpServers.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblSmtpServers.FKSiteColumn] = Convert.DBNull;
            public string OAuthClientId { get => (string)this[this.tabletblSmtpServers.OAuthClientIdColumn]; set => this[this.tabletblSmtpServers.OAuthClientIdColumn] = value; }
            public bool IsOAuthClientIdNull() => this.IsNull(this.tabletblSmtpServers.OAuthClientIdColumn);
            public void SetOAuthClientIdNull() => this[this.tabletblSmtpServers.OAuthClientIdColumn] = Convert.DBNull;
            public string OAuthTenantId { get => (string)this[this.tabletblSmtpServers.OAuthTenantIdColumn]; set => this[this.tabletblSmtpServers.OAuthTenantIdColumn] = value; }
            public bool IsOAuthTenantIdNull() => this.IsNull(this.tabletblSmtpServers.OAuthTenantIdColumn);
            public void SetOAuthTenantIdNull() => this[this.tabletblSmtpServers.OAuthTenantIdColumn] = Convert.DBNull;
            public string OAuthClientSecret { get => (string)this[this.tabletblSmtpServers.OAuthClientSecretColumn]; set => this[this.tabletblSmtpServers.OAuthClientSecretColumn] = value; }
            public bool IsOAuthClientSecretNull() => this.IsNull(this.tabletblSmtpServers.OAuthClientSecretColumn);
            public void SetOAuthClientSecretNull() => this[this.tabletblSmtpServers.OAuthClientSecretColumn] = Convert.DBNull;
            public string OAuthServer { get => (string)this[this.tabletblSmtpServers.OAuthServerColumn]; set => this[this.tabletblSmtpServers.OAuthServerColumn] = value; }
            public bool IsOAuthServerNull() => this.IsNull(this.tabletblSmtpServers.OAuthServerColumn);
            public void SetOAuthServerNull() => this[this.tabletblSmtpServers.OAuthServerColumn] = Convert.DBNull;
            public string OAuthUsername { get => (string)this[this.tabletblSmtpServers.OAuthUsernameColumn]; set => this[this.tabletblSmtpServers.OAuthUsernameColumn] = value; }
            public bool IsOAuthUsernameNull() => this.IsNull(this.tabletblSmtpServers.OAuthUsernameColumn);
            public void SetOAuthUsernameNull() => this[this.tabletblSmtpServers.OAuthUsernameColumn] = Convert.DBNull;
            public bool EnableRebexTestIncomingConnectionLogs { get => (bool)this[this.tabletblSmtpServers.EnableRebexTestIncomingConnectionLogsColumn]; set => this[this.tabletblSmtpServers.EnableRebexTestIncomingConnectionLogsColumn] = value; }
            public bool IsEnableRebexTestIncomingConnectionLogsNull() => this.IsNull(this.tabletblSmtpServers.EnableRebexTestIncomingConnectionLogsColumn);
            public void SetEnableRebexTestIncomingConnectionLogsNull() => this[this.tabletblSmtpServers.EnableRebexTestIncomingConnectionLogsColumn] = Convert.DBNull;
            public bool EnableRebexTestOutgoingConnectionLogs { get => (bool)this[this.tabletblSmtpServers.EnableRebexTestOutgoingConnectionLogsColumn]; set => this[this.tabletblSmtpServers.EnableRebexTestOutgoingConnectionLogsColumn] = value; }
            public bool IsEnableRebexTestOutgoingConnectionLogsNull() => this.IsNull(this.tabletblSmtpServers.EnableRebexTestOutgoingConnectionLogsColumn);
            public void SetEnableRebexTestOutgoingConnectionLogsNull() => this[this.tabletblSmtpServers.EnableRebexTestOutgoingConnectionLogsColumn] = Convert.DBNull;
            public string OutgoingServerProtocol { get => (string)this[this.tabletblSmtpServers.OutgoingServerProtocolColumn]; set => this[this.tabletblSmtpServers.OutgoingServerProtocolColumn] = value; }
            public bool IsOutgoingServerProtocolNull() => this.IsNull(this.tabletblSmtpServers.OutgoingServerProtocolColumn);
            public void SetOutgoingServerProtocolNull() => this[this.tabletblSmtpServers.OutgoingServerProtocolColumn] = Convert.DBNull;
            public string OAuthServiceAccountKey { get => (string)this[this.tabletblSmtpServers.OAuthServiceAccountKeyColumn]; set => this[this.tabletblSmtpServers.OAuthServiceAccountKeyColumn] = value; }
            public bool IsOAuthServiceAccountKeyNull() => this.IsNull(this.tabletblSmtpServers.OAuthServiceAccountKeyColumn);
            public void SetOAuthServiceAccountKeyNull() => this[this.tabletblSmtpServers.OAuthServiceAccountKeyColumn] = Convert.DBNull;
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() => (tblEnterpriseConfig_SiteRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblSmtpServers_tblEnterpriseConfig_Site"]);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_Callator5000DataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_Node_Attributes_Callator5000Row> {
            public tblEnterpriseConfig_Node_Attributes_Callator5000DataTable() : base("tblEnterpriseConfig_Node_Attributes_Callator5000", "FKNode", typeof(System.Guid), "Pkey", typeof(System.Guid), "ConnectionString", typeof(string), "GatewayID", typeof(string), "FileAllACDStreamRedundantEvents", typeof(bool), "IgnoreStreamSequenceNumberErrors", typeof(bool), "RunSimulationForThisManyPBXDays", typeof(int), "RunSimulationSpeedAtThisMultiplier", typeof(int), "RunSimulationStartTime", typeof(int), "RunSimulationEndTime", typeof(int), "RunInSimulationMode", typeof(bool), "CalcRingState", typeof(bool), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblEnterpriseConfig_Node_Attributes_Callator5000DataTable(DataTable table) : base(table) { }
            public DataColumn FKNodeColumn => Columns["FKNode"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ConnectionStringColumn => Columns["ConnectionString"];
            public DataColumn GatewayIDColumn => Columns["GatewayID"];
            public DataColumn FileAllACDStreamRedundantEventsColumn => Columns["FileAllACDStreamRedundantEvents"];
            public DataColumn IgnoreStreamSequenceNumberErrorsColumn => Columns["IgnoreStreamSequenceNumberErrors"];
            public DataColumn RunSimulationForThisManyPBXDaysColumn => Columns["RunSimulationForThisManyPBXDays"];
            public DataColumn RunSimulationSpeedAtThisMultiplierColumn => Columns["RunSimulationSpeedAtThisMultiplier"];
            public DataColumn RunSimulationStartTimeColumn => Columns["RunSimulationStartTime"];
            public DataColumn RunSimulationEndTimeColumn => Columns["RunSimulationEndTime"];
            public DataColumn RunInSimulationModeColumn => Columns["RunInSimulationMode"];
            public DataColumn CalcRingStateColumn => Columns["CalcRingState"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row NewtblEnterpriseConfig_Node_Attributes_Callator5000Row() => (tblEnterpriseConfig_Node_Attributes_Callator5000Row)NewRow();
            public void AddtblEnterpriseConfig_Node_Attributes_Callator5000Row(tblEnterpriseConfig_Node_Attributes_Callator5000Row row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_Node_Attributes_Callator5000Row(tblEnterpriseConfig_Node_Attributes_Callator5000Row row) => Rows.Remove(row);
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_Node_Attributes_Callator5000Row)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_Node_Attributes_Callator5000Row : DataRow {
            private tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tabletblEnterpriseConfig_Node_Attributes_Callator5000;
            internal tblEnterpriseConfig_Node_Attributes_Callator5000Row(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = (tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)this.Table; }
            public System.Guid FKNode { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn] = value; }
            public bool IsFKNodeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn);
            public void SetFKNodeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.PkeyColumn] = Convert.DBNull;
            public string ConnectionString { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn] = value; }
            public bool IsConnectionStringNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn);
            public void SetConnectionStringNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ConnectionStringColumn] = Convert.DBNull;
            public string GatewayID { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn] = value; }
            public bool IsGatewayIDNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn);
            public void SetGatewayIDNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.GatewayIDColumn] = Convert.DBNull;
            public bool FileAllACDStreamRedundantEvents { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn] = value; }
            public bool IsFileAllACDStreamRedundantEventsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn);
            public void SetFileAllACDStreamRedundantEventsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FileAllACDStreamRedundantEventsColumn] = Convert.DBNull;
            public bool IgnoreStreamSequenceNumberErrors { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn] = value; }
            public bool IsIgnoreStreamSequenceNumberErrorsNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn);
            public void SetIgnoreStreamSequenceNumberErrorsNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.IgnoreStreamSequenceNumberErrorsColumn] = Convert.DBNull;
            public int RunSimulationForThisManyPBXDays { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn] = value; }
            public bool IsRunSimulationForThisManyPBXDaysNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn);
            public void SetRunSimulationForThisManyPBXDaysNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationForThisManyPBXDaysColumn] = Convert.DBNull;
            public int RunSimulationSpeedAtThisMultiplier { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn] = value; }
            public bool IsRunSimulationSpeedAtThisMultiplierNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn);
            public void SetRunSimulationSpeedAtThisMultiplierNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationSpeedAtThisMultiplierColumn] = Convert.DBNull;
            public int RunSimulationStartTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn] = value; }
            public bool IsRunSimulationStartTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn);
            public void SetRunSimulationStartTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationStartTimeColumn] = Convert.DBNull;
            public int RunSimulationEndTime { get => (int)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn] = value; }
            public bool IsRunSimulationEndTimeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn);
            public void SetRunSimulationEndTimeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunSimulationEndTimeColumn] = Convert.DBNull;
            public bool RunInSimulationMode { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn] = value; }
            public bool IsRunInSimulationModeNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn);
            public void SetRunInSimulationModeNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.RunInSimulationModeColumn] = Convert.DBNull;
            public bool CalcRingState { get => (bool)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn] = value; }
            public bool IsCalcRingStateNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn);
            public void SetCalcRingStateNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CalcRingStateColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get => (tblEnterpriseConfig_NodeRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode"]); }
        }
        public partial class tblConfig_AccountCodeGroupMembersDataTable : DSYourSite.DSYourSiteTable<tblConfig_AccountCodeGroupMembersRow> {
            public tblConfig_AccountCodeGroupMembersDataTable() : base("tblConfig_AccountCodeGroupMembers", "FKAccountCodeGroup", typeof(System.Guid), "FKAccountCode", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid)) { }
            internal tblConfig_AccountCodeGroupMembersDataTable(DataTable table) : base(table) { }
            public DataColumn FKAccountCodeGroupColumn => Columns["FKAccountCodeGroup"];
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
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
        public partial class tblConfig_AccountCodeGroupMembersRow : DataRow {
            private tblConfig_AccountCodeGroupMembersDataTable tabletblConfig_AccountCodeGroupMembers;
            internal tblConfig_AccountCodeGroupMembersRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AccountCodeGroupMembers = (tblConfig_AccountCodeGroupMembersDataTable)this.Table; }
            public System.Guid FKAccountCodeGroup { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn] = value; }
            public bool IsFKAccountCodeGroupNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn);
            public void SetFKAccountCodeGroupNull() => this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn] = Convert.DBNull;
            public System.Guid FKAccountCode { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn] = value; }
            public bool IsFKAccountCodeNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn);
            public void SetFKAccountCodeNull() => this[this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AccountCodeGroupMembers.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AccountCodeGroupMembers.ModifiedByClientIdColumn] = Convert.DBNull;
            public tblConfig_AccountCodeGroupRow tblConfig_AccountCodeGroupRow { get => (tblConfig_AccountCodeGroupRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"]); }
            public tblConfig_AccountCodeRow tblConfig_AccountCodeRow { get => (tblConfig_AccountCodeRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"]); }
        }
        public partial class tblConfig_AccountCodeGroupDataTable : DSYourSite.DSYourSiteTable<tblConfig_AccountCodeGroupRow> {
            public tblConfig_AccountCodeGroupDataTable() : base("tblConfig_AccountCodeGroup", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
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
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_AccountCodeGroupRow NewtblConfig_AccountCodeGroupRow() => (tblConfig_AccountCodeGroupRow)NewRow();
            public void AddtblConfig_AccountCodeGroupRow(tblConfig_AccountCodeGroupRow row) => Rows.Add(row);
            public void RemovetblConfig_AccountCodeGroupRow(tblConfig_AccountCodeGroupRow row) => Rows.Remove(row);
            public tblConfig_AccountCodeGroupRow FindByPkey(System.Guid Pkey) => (tblConfig_AccountCodeGroupRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AccountCodeGroupRow : DataRow {
            private tblConfig_AccountCodeGroupDataTable tabletblConfig_AccountCodeGroup;
            internal tblConfig_AccountCodeGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AccountCodeGroup = (tblConfig_AccountCodeGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroup.PkeyColumn]; set => this[this.tabletblConfig_AccountCodeGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AccountCodeGroup.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_AccountCodeGroup.NameColumn]; set => this[this.tabletblConfig_AccountCodeGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_AccountCodeGroup.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_AccountCodeGroup.ReportingColumn]; set => this[this.tabletblConfig_AccountCodeGroup.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_AccountCodeGroup.ReportingColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCodeGroup.CreatedOnColumn]; set => this[this.tabletblConfig_AccountCodeGroup.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AccountCodeGroup.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn]; set => this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AccountCodeGroup.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn]; set => this[this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AccountCodeGroup.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn]; set => this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AccountCodeGroup.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AccountCodeGroup.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AccountCodeGroup.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_AccountCodeGroup.FKSiteColumn]; set => this[this.tabletblConfig_AccountCodeGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_AccountCodeGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_AccountCodeGroup.FKSiteColumn] = Convert.DBNull;
            public tblConfig_AccountCodeGroupMembersRow[] GettblConfig_AccountCodeGroupMembersRows() => (tblConfig_AccountCodeGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"]);
        }
        public partial class tblConfig_AccountCodeDataTable : DSYourSite.DSYourSiteTable<tblConfig_AccountCodeRow> {
            public tblConfig_AccountCodeDataTable() : base("tblConfig_AccountCode", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "Auto_Programmed", typeof(bool), "Last_Modified", typeof(System.DateTime), "FKEmployee", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "IsClassificationCodeEnabled", typeof(bool), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "CategoryPath", typeof(string), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_AccountCodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn Auto_ProgrammedColumn => Columns["Auto_Programmed"];
            public DataColumn Last_ModifiedColumn => Columns["Last_Modified"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn IsClassificationCodeEnabledColumn => Columns["IsClassificationCodeEnabled"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn CategoryPathColumn => Columns["CategoryPath"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_AccountCodeRow NewtblConfig_AccountCodeRow() => (tblConfig_AccountCodeRow)NewRow();
            public void AddtblConfig_AccountCodeRow(tblConfig_AccountCodeRow row) => Rows.Add(row);
            public void RemovetblConfig_AccountCodeRow(tblConfig_AccountCodeRow row) => Rows.Remove(row);
            public tblConfig_AccountCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_AccountCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_AccountCodeRow : DataRow {
            private tblConfig_AccountCodeDataTable tabletblConfig_AccountCode;
            internal tblConfig_AccountCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_AccountCode = (tblConfig_AccountCodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_AccountCode.PkeyColumn]; set => this[this.tabletblConfig_AccountCode.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_AccountCode.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_AccountCode.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_AccountCode.NameColumn]; set => this[this.tabletblConfig_AccountCode.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_AccountCode.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_AccountCode.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_AccountCode.ReportingColumn]; set => this[this.tabletblConfig_AccountCode.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_AccountCode.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_AccountCode.ReportingColumn] = Convert.DBNull;
            public bool Auto_Programmed { get => (bool)this[this.tabletblConfig_AccountCode.Auto_ProgrammedColumn]; set => this[this.tabletblConfig_AccountCode.Auto_ProgrammedColumn] = value; }
            public bool IsAuto_ProgrammedNull() => this.IsNull(this.tabletblConfig_AccountCode.Auto_ProgrammedColumn);
            public void SetAuto_ProgrammedNull() => this[this.tabletblConfig_AccountCode.Auto_ProgrammedColumn] = Convert.DBNull;
            public System.DateTime Last_Modified { get => (System.DateTime)this[this.tabletblConfig_AccountCode.Last_ModifiedColumn]; set => this[this.tabletblConfig_AccountCode.Last_ModifiedColumn] = value; }
            public bool IsLast_ModifiedNull() => this.IsNull(this.tabletblConfig_AccountCode.Last_ModifiedColumn);
            public void SetLast_ModifiedNull() => this[this.tabletblConfig_AccountCode.Last_ModifiedColumn] = Convert.DBNull;
            public System.Guid FKEmployee { get => (System.Guid)this[this.tabletblConfig_AccountCode.FKEmployeeColumn]; set => this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = value; }
            public bool IsFKEmployeeNull() => this.IsNull(this.tabletblConfig_AccountCode.FKEmployeeColumn);
            public void SetFKEmployeeNull() => this[this.tabletblConfig_AccountCode.FKEmployeeColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCode.CreatedOnColumn]; set => this[this.tabletblConfig_AccountCode.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_AccountCode.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_AccountCode.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_AccountCode.CreatedByColumn]; set => this[this.tabletblConfig_AccountCode.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_AccountCode.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_AccountCode.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_AccountCode.ModifiedOnColumn]; set => this[this.tabletblConfig_AccountCode.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_AccountCode.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_AccountCode.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_AccountCode.ModifiedByColumn]; set => this[this.tabletblConfig_AccountCode.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_AccountCode.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_AccountCode.ModifiedByColumn] = Convert.DBNull;
            public bool IsClassificationCodeEnabled { get => (bool)this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn]; set => this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn] = value; }
            public bool IsIsClassificationCodeEnabledNull() => this.IsNull(this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn);
            public void SetIsClassificationCodeEnabledNull() => this[this.tabletblConfig_AccountCode.IsClassificationCodeEnabledColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn]; set => this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCode.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_AccountCode.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_AccountCode.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_AccountCode.ModifiedByClientIdColumn] = Convert.DBNull;
            public string CategoryPath { get => (string)this[this.tabletblConfig_AccountCode.CategoryPathColumn]; set => this[this.tabletblConfig_AccountCode.CategoryPathColumn] = value; }
            public bool IsCategoryPathNull() => this.IsNull(this.tabletblConfig_AccountCode.CategoryPathColumn);
            public void SetCategoryPathNull() => this[this.tabletblConfig_AccountCode.CategoryPathColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_AccountCode.FKSiteColumn]; set => this[this.tabletblConfig_AccountCode.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_AccountCode.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_AccountCode.FKSiteColumn] = Convert.DBNull;
            public tblConfig_AccountCodeGroupMembersRow[] GettblConfig_AccountCodeGroupMembersRows() => (tblConfig_AccountCodeGroupMembersRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"]);
        }
        public partial class tblConfig_DNDReasonCodeDataTable : DSYourSite.DSYourSiteTable<tblConfig_DNDReasonCodeRow> {
            public tblConfig_DNDReasonCodeDataTable() : base("tblConfig_DNDReasonCode", "Pkey", typeof(System.Guid), "Name", typeof(string), "Reporting", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_DNDReasonCodeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_DNDReasonCodeRow NewtblConfig_DNDReasonCodeRow() => (tblConfig_DNDReasonCodeRow)NewRow();
            public void AddtblConfig_DNDReasonCodeRow(tblConfig_DNDReasonCodeRow row) => Rows.Add(row);
            public void RemovetblConfig_DNDReasonCodeRow(tblConfig_DNDReasonCodeRow row) => Rows.Remove(row);
            public tblConfig_DNDReasonCodeRow FindByPkey(System.Guid Pkey) => (tblConfig_DNDReasonCodeRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_DNDReasonCodeRow : DataRow {
            private tblConfig_DNDReasonCodeDataTable tabletblConfig_DNDReasonCode;
            internal tblConfig_DNDReasonCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_DNDReasonCode = (tblConfig_DNDReasonCodeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_DNDReasonCode.PkeyColumn]; set => this[this.tabletblConfig_DNDReasonCode.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_DNDReasonCode.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblConfig_DNDReasonCode.NameColumn]; set => this[this.tabletblConfig_DNDReasonCode.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.NameColumn);
            public void SetNameNull() => this[this.tabletblConfig_DNDReasonCode.NameColumn] = Convert.DBNull;
            public string Reporting { get => (string)this[this.tabletblConfig_DNDReasonCode.ReportingColumn]; set => this[this.tabletblConfig_DNDReasonCode.ReportingColumn] = value; }
            public bool IsReportingNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.ReportingColumn);
            public void SetReportingNull() => this[this.tabletblConfig_DNDReasonCode.ReportingColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_DNDReasonCode.CreatedOnColumn]; set => this[this.tabletblConfig_DNDReasonCode.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_DNDReasonCode.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_DNDReasonCode.CreatedByColumn]; set => this[this.tabletblConfig_DNDReasonCode.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_DNDReasonCode.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_DNDReasonCode.ModifiedOnColumn]; set => this[this.tabletblConfig_DNDReasonCode.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_DNDReasonCode.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn]; set => this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn]; set => this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_DNDReasonCode.FKSiteColumn]; set => this[this.tabletblConfig_DNDReasonCode.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_DNDReasonCode.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_DNDReasonCode.FKSiteColumn] = Convert.DBNull;
        }
        private tblConfig_MakeBusyReasonCodeDataTable tabletblConfig_MakeBusyReasonCode;
        public tblConfig_MakeBusyReasonCodeDataTable tblConfig_MakeBusyReasonCode => this.tabletblConfig_MakeBusyReasonCode;
        private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
        public tblEnterprise_ComputerDataTable tblEnterprise_Computer => this.tabletblEnterprise_Computer;
        private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;
        public tblEnterpriseConfig_EnterpriseDataTable tblEnterpriseConfig_Enterprise => this.tabletblEnterpriseConfig_Enterprise;
        private tblEnterpriseConfig_NodeDataTable tabletblEnterpriseConfig_Node;
        public tblEnterpriseConfig_NodeDataTable tblEnterpriseConfig_Node => this.tabletblEnterpriseConfig_Node;
        private tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI => this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
        private tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tabletblEnterpriseConfig_Node_Attributes_Exchange;
        public tblEnterpriseConfig_Node_Attributes_ExchangeDataTable tblEnterpriseConfig_Node_Attributes_Exchange => this.tabletblEnterpriseConfig_Node_Attributes_Exchange;
        private tblEnterpriseConfig_Node_Attributes_SX200DataTable tabletblEnterpriseConfig_Node_Attributes_SX200;
        public tblEnterpriseConfig_Node_Attributes_SX200DataTable tblEnterpriseConfig_Node_Attributes_SX200 => this.tabletblEnterpriseConfig_Node_Attributes_SX200;
        private tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        public tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable tblEnterpriseConfig_Node_Attributes_SX2000ACD => this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD;
        private tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable tblEnterpriseConfig_Node_Attributes_SX2000MiTAI => this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI;
        private tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable tabletblEnterpriseConfig_Node_Attributes_SX2000UCD;
        public tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable tblEnterpriseConfig_Node_Attributes_SX2000UCD => this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD;
        private tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tabletblEnterpriseConfig_Node_Attributes_SX200RT;
        public tblEnterpriseConfig_Node_Attributes_SX200RTDataTable tblEnterpriseConfig_Node_Attributes_SX200RT => this.tabletblEnterpriseConfig_Node_Attributes_SX200RT;
        private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
        public tblEnterpriseConfig_SiteDataTable tblEnterpriseConfig_Site => this.tabletblEnterpriseConfig_Site;
        private tblEnterpriseConfig_Site_PriorityDataTable tabletblEnterpriseConfig_Site_Priority;
        public tblEnterpriseConfig_Site_PriorityDataTable tblEnterpriseConfig_Site_Priority => this.tabletblEnterpriseConfig_Site_Priority;
        private tblSmtpServersDataTable tabletblSmtpServers;
        public tblSmtpServersDataTable tblSmtpServers => this.tabletblSmtpServers;
        private tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tabletblEnterpriseConfig_Node_Attributes_Callator5000;
        public tblEnterpriseConfig_Node_Attributes_Callator5000DataTable tblEnterpriseConfig_Node_Attributes_Callator5000 => this.tabletblEnterpriseConfig_Node_Attributes_Callator5000;
        private tblConfig_AccountCodeGroupMembersDataTable tabletblConfig_AccountCodeGroupMembers;
        public tblConfig_AccountCodeGroupMembersDataTable tblConfig_AccountCodeGroupMembers => this.tabletblConfig_AccountCodeGroupMembers;
        private tblConfig_AccountCodeGroupDataTable tabletblConfig_AccountCodeGroup;
        public tblConfig_AccountCodeGroupDataTable tblConfig_AccountCodeGroup => this.tabletblConfig_AccountCodeGroup;
        private tblConfig_AccountCodeDataTable tabletblConfig_AccountCode;
        public tblConfig_AccountCodeDataTable tblConfig_AccountCode => this.tabletblConfig_AccountCode;
        private tblConfig_DNDReasonCodeDataTable tabletblConfig_DNDReasonCode;
        public tblConfig_DNDReasonCodeDataTable tblConfig_DNDReasonCode => this.tabletblConfig_DNDReasonCode;
        private DataRelation relationFK_tblSmtpServers_tblEnterpriseConfig_Site;
        private DataRelation relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint;
        private DataRelation relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint;
        private DataRelation relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint;
        public DSEnterprise() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
