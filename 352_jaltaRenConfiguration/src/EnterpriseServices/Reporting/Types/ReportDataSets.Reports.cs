// The typed DataSets the report classes load a submitted report into (one table each, filled from
// the report's proc_ReportingService_GetSingle... procedure): their columns are the columns of the
// procedure's command row in 006's DataAccess (Cmd_proc_ReportingService_GetSingle...Row); where no
// command row exists, the base report columns and those the report class reads.
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types {
    using System;
    using System.Data;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

    [Serializable]
    public partial class DSIGORAgentGroupDataReport : DataSet {
        public DSIGORAgentGroupDataReport() {
            DataSetName = "DSIGORAgentGroupDataReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BRIRERA_AGENT_GROUP;
            Tables.Add(new proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport => (proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable)Tables["proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport"];
        public partial class proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow> {
            public proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable() : base("proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKAgentGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "MediaServerName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow Newproc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow() => (proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow(proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBRIRERAAgentGroupDataReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public bool IsFKAgentGroupNull() => IsNull("FKAgentGroup");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSIGORQueueGroupDataReport : DataSet {
        public DSIGORQueueGroupDataReport() {
            DataSetName = "DSIGORQueueGroupDataReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BRIRERA_QUEUE_GROUP;
            Tables.Add(new proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport => (proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable)Tables["proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport"];
        public partial class proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow> {
            public proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable() : base("proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKQueueGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow Newproc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow() => (proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow(proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBRIRERAQueueGroupDataReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public bool IsFKQueueGroupNull() => IsNull("FKQueueGroup");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSBenefitAndProviderReport : DataSet {
        public DSBenefitAndProviderReport() {
            DataSetName = "DSBenefitAndProviderReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BENEFIT_AND_PROVIDER;
            Tables.Add(new proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable proc_ReportingService_GetSingleCustomBenefitAndProviderReport => (proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable)Tables["proc_ReportingService_GetSingleCustomBenefitAndProviderReport"];
        public partial class proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow> {
            public proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable() : base("proc_ReportingService_GetSingleCustomBenefitAndProviderReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "FKInterval_StartHour", typeof(int), "FKInterval_EndHour", typeof(int), "FKQueue_Benefit", typeof(Guid), "FKQueue_Provider", typeof(Guid), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "BenefitReporting", typeof(string), "BenefitDeviceName", typeof(string), "ProviderReporting", typeof(string), "ProviderDeviceName", typeof(string), "MediaServerName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomBenefitAndProviderReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow Newproc_ReportingService_GetSingleCustomBenefitAndProviderReportRow() => (proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBenefitAndProviderReportRow(proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBenefitAndProviderReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public bool IsFKInterval_StartHourNull() => IsNull("FKInterval_StartHour");
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public bool IsFKInterval_EndHourNull() => IsNull("FKInterval_EndHour");
            public Guid FKQueue_Benefit { get => (Guid)this["FKQueue_Benefit"]; set => this["FKQueue_Benefit"] = value; }
            public bool IsFKQueue_BenefitNull() => IsNull("FKQueue_Benefit");
            public Guid FKQueue_Provider { get => (Guid)this["FKQueue_Provider"]; set => this["FKQueue_Provider"] = value; }
            public bool IsFKQueue_ProviderNull() => IsNull("FKQueue_Provider");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string BenefitReporting { get => (string)this["BenefitReporting"]; set => this["BenefitReporting"] = value; }
            public bool IsBenefitReportingNull() => IsNull("BenefitReporting");
            public string BenefitDeviceName { get => (string)this["BenefitDeviceName"]; set => this["BenefitDeviceName"] = value; }
            public bool IsBenefitDeviceNameNull() => IsNull("BenefitDeviceName");
            public string ProviderReporting { get => (string)this["ProviderReporting"]; set => this["ProviderReporting"] = value; }
            public bool IsProviderReportingNull() => IsNull("ProviderReporting");
            public string ProviderDeviceName { get => (string)this["ProviderDeviceName"]; set => this["ProviderDeviceName"] = value; }
            public bool IsProviderDeviceNameNull() => IsNull("ProviderDeviceName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSBusinessLinePerformanceByPeriodReport : DataSet {
        public DSBusinessLinePerformanceByPeriodReport() {
            DataSetName = "DSBusinessLinePerformanceByPeriodReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BUSINESS_LINE_BY_PERIOD;
            Tables.Add(new proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable)Tables["proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport"];
        public partial class proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow> {
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable() : base("proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKInterval_StartBusinessDay", typeof(int), "FKInterval_EndBusinessDay", typeof(int), "FKReportPeriodInterval", typeof(int), "FKQueue", typeof(Guid), "FKAgentGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "QueueReporting", typeof(string), "QueueDeviceName", typeof(string), "AgentGroupReporting", typeof(string), "AgentGroupDeviceName", typeof(string), "MediaServerName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow Newproc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow() => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow(proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public int FKInterval_StartBusinessDay { get => (int)this["FKInterval_StartBusinessDay"]; set => this["FKInterval_StartBusinessDay"] = value; }
            public bool IsFKInterval_StartBusinessDayNull() => IsNull("FKInterval_StartBusinessDay");
            public int FKInterval_EndBusinessDay { get => (int)this["FKInterval_EndBusinessDay"]; set => this["FKInterval_EndBusinessDay"] = value; }
            public bool IsFKInterval_EndBusinessDayNull() => IsNull("FKInterval_EndBusinessDay");
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IsFKReportPeriodIntervalNull() => IsNull("FKReportPeriodInterval");
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public bool IsFKQueueNull() => IsNull("FKQueue");
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public bool IsFKAgentGroupNull() => IsNull("FKAgentGroup");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string QueueReporting { get => (string)this["QueueReporting"]; set => this["QueueReporting"] = value; }
            public bool IsQueueReportingNull() => IsNull("QueueReporting");
            public string QueueDeviceName { get => (string)this["QueueDeviceName"]; set => this["QueueDeviceName"] = value; }
            public bool IsQueueDeviceNameNull() => IsNull("QueueDeviceName");
            public string AgentGroupReporting { get => (string)this["AgentGroupReporting"]; set => this["AgentGroupReporting"] = value; }
            public bool IsAgentGroupReportingNull() => IsNull("AgentGroupReporting");
            public string AgentGroupDeviceName { get => (string)this["AgentGroupDeviceName"]; set => this["AgentGroupDeviceName"] = value; }
            public bool IsAgentGroupDeviceNameNull() => IsNull("AgentGroupDeviceName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSDNISGroupbyAreaCodebyDNISReport : DataSet {
        public DSDNISGroupbyAreaCodebyDNISReport() {
            DataSetName = "DSDNISGroupbyAreaCodebyDNISReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_DNIS_GROUP_BY_AREA_CODE_BY_DNIS;
            Tables.Add(new proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport => (proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable)Tables["proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport"];
        public partial class proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow> {
            public proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable() : base("proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "FKInterval_StartHour", typeof(int), "FKInterval_EndHour", typeof(int), "FKReportPeriodInterval", typeof(int), "FKDNISGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow Newproc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow() => (proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow(proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public bool IsFKInterval_StartHourNull() => IsNull("FKInterval_StartHour");
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public bool IsFKInterval_EndHourNull() => IsNull("FKInterval_EndHour");
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IsFKReportPeriodIntervalNull() => IsNull("FKReportPeriodInterval");
            public Guid FKDNISGroup { get => (Guid)this["FKDNISGroup"]; set => this["FKDNISGroup"] = value; }
            public bool IsFKDNISGroupNull() => IsNull("FKDNISGroup");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSDalnoTroQueueGroupPerformanceByQueueReport : DataSet {
        public DSDalnoTroQueueGroupPerformanceByQueueReport() {
            DataSetName = "DSDalnoTroQueueGroupPerformanceByQueueReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_DALNOTRO;
            Tables.Add(new proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport => (proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable)Tables["proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport"];
        public partial class proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow> {
            public proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable() : base("proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "OverMidnight", typeof(bool), "FKQueueGroup", typeof(Guid), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow Newproc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow() => (proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow(proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public bool IsOverMidnightNull() => IsNull("OverMidnight");
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public bool IsFKQueueGroupNull() => IsNull("FKQueueGroup");
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public bool IsFKHighTimeIntervalNull() => IsNull("FKHighTimeInterval");
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public bool IsFKLowTimeIntervalNull() => IsNull("FKLowTimeInterval");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSTelreVo : DataSet {
        public DSTelreVo() {
            DataSetName = "DSTelreVo";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_MARKS_AND_OBVOVIK_SSC_DTC;
            Tables.Add(new proc_ReportingService_GetSingleCustomTelreVoReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomTelreVoReportDataTable proc_ReportingService_GetSingleCustomTelreVoReport => (proc_ReportingService_GetSingleCustomTelreVoReportDataTable)Tables["proc_ReportingService_GetSingleCustomTelreVoReport"];
        public partial class proc_ReportingService_GetSingleCustomTelreVoReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomTelreVoReportRow> {
            public proc_ReportingService_GetSingleCustomTelreVoReportDataTable() : base("proc_ReportingService_GetSingleCustomTelreVoReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "FKBaseReport", typeof(Guid), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "FKQueueGroup1", typeof(Guid), "FKQueueGroup2", typeof(Guid), "FKQueueGroup3", typeof(Guid), "FKQueueGroup4", typeof(Guid), "FKQueueGroup5", typeof(Guid), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "QueueGroup2Name", typeof(string), "QueueGroup3Name", typeof(string), "QueueGroup4Name", typeof(string), "QueueGroup5Name", typeof(string), "QueueGroup1Reporting", typeof(string), "QueueGroup2Reporting", typeof(string), "QueueGroup3Reporting", typeof(string), "QueueGroup4Reporting", typeof(string), "QueueGroup5Reporting", typeof(string), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomTelreVoReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomTelreVoReportRow Newproc_ReportingService_GetSingleCustomTelreVoReportRow() => (proc_ReportingService_GetSingleCustomTelreVoReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomTelreVoReportRow(proc_ReportingService_GetSingleCustomTelreVoReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomTelreVoReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomTelreVoReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomTelreVoReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomTelreVoReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public Guid FKQueueGroup1 { get => (Guid)this["FKQueueGroup1"]; set => this["FKQueueGroup1"] = value; }
            public bool IsFKQueueGroup1Null() => IsNull("FKQueueGroup1");
            public Guid FKQueueGroup2 { get => (Guid)this["FKQueueGroup2"]; set => this["FKQueueGroup2"] = value; }
            public bool IsFKQueueGroup2Null() => IsNull("FKQueueGroup2");
            public Guid FKQueueGroup3 { get => (Guid)this["FKQueueGroup3"]; set => this["FKQueueGroup3"] = value; }
            public bool IsFKQueueGroup3Null() => IsNull("FKQueueGroup3");
            public Guid FKQueueGroup4 { get => (Guid)this["FKQueueGroup4"]; set => this["FKQueueGroup4"] = value; }
            public bool IsFKQueueGroup4Null() => IsNull("FKQueueGroup4");
            public Guid FKQueueGroup5 { get => (Guid)this["FKQueueGroup5"]; set => this["FKQueueGroup5"] = value; }
            public bool IsFKQueueGroup5Null() => IsNull("FKQueueGroup5");
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public bool IsFKHighTimeIntervalNull() => IsNull("FKHighTimeInterval");
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public bool IsFKLowTimeIntervalNull() => IsNull("FKLowTimeInterval");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string QueueGroup2Name { get => (string)this["QueueGroup2Name"]; set => this["QueueGroup2Name"] = value; }
            public bool IsQueueGroup2NameNull() => IsNull("QueueGroup2Name");
            public string QueueGroup3Name { get => (string)this["QueueGroup3Name"]; set => this["QueueGroup3Name"] = value; }
            public bool IsQueueGroup3NameNull() => IsNull("QueueGroup3Name");
            public string QueueGroup4Name { get => (string)this["QueueGroup4Name"]; set => this["QueueGroup4Name"] = value; }
            public bool IsQueueGroup4NameNull() => IsNull("QueueGroup4Name");
            public string QueueGroup5Name { get => (string)this["QueueGroup5Name"]; set => this["QueueGroup5Name"] = value; }
            public bool IsQueueGroup5NameNull() => IsNull("QueueGroup5Name");
            public string QueueGroup1Reporting { get => (string)this["QueueGroup1Reporting"]; set => this["QueueGroup1Reporting"] = value; }
            public bool IsQueueGroup1ReportingNull() => IsNull("QueueGroup1Reporting");
            public string QueueGroup2Reporting { get => (string)this["QueueGroup2Reporting"]; set => this["QueueGroup2Reporting"] = value; }
            public bool IsQueueGroup2ReportingNull() => IsNull("QueueGroup2Reporting");
            public string QueueGroup3Reporting { get => (string)this["QueueGroup3Reporting"]; set => this["QueueGroup3Reporting"] = value; }
            public bool IsQueueGroup3ReportingNull() => IsNull("QueueGroup3Reporting");
            public string QueueGroup4Reporting { get => (string)this["QueueGroup4Reporting"]; set => this["QueueGroup4Reporting"] = value; }
            public bool IsQueueGroup4ReportingNull() => IsNull("QueueGroup4Reporting");
            public string QueueGroup5Reporting { get => (string)this["QueueGroup5Reporting"]; set => this["QueueGroup5Reporting"] = value; }
            public bool IsQueueGroup5ReportingNull() => IsNull("QueueGroup5Reporting");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSSingleDeviceStartEndDateReport : DataSet {
        public DSSingleDeviceStartEndDateReport() {
            DataSetName = "DSSingleDeviceStartEndDateReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_SINGLE_DEVICE_START_END_DATE;
            Tables.Add(new proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable());
        }
        public proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable proc_ReportingService_GetSingleSingleDeviceStartEndDateReport => (proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable)Tables["proc_ReportingService_GetSingleSingleDeviceStartEndDateReport"];
        public partial class proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow> {
            public proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable() : base("proc_ReportingService_GetSingleSingleDeviceStartEndDateReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "FirstName", typeof(string), "LastName", typeof(string), "MediaServerName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleSingleDeviceStartEndDateReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow Newproc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow() => (proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow(proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow : DataRow {
            internal proc_ReportingService_GetSingleSingleDeviceStartEndDateReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public bool IsLastNameNull() => IsNull("LastName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSStandardReport : DataSet {
        public DSStandardReport() {
            DataSetName = "DSStandardReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_STANDARD;
            Tables.Add(new proc_ReportingService_GetSingleStandardReportDataTable());
        }
        public proc_ReportingService_GetSingleStandardReportDataTable proc_ReportingService_GetSingleStandardReport => (proc_ReportingService_GetSingleStandardReportDataTable)Tables["proc_ReportingService_GetSingleStandardReport"];
        public partial class proc_ReportingService_GetSingleStandardReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleStandardReportRow> {
            public proc_ReportingService_GetSingleStandardReportDataTable() : base("proc_ReportingService_GetSingleStandardReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "OverMidnight", typeof(bool), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKReportPeriodInterval", typeof(int), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "FirstName", typeof(string), "LastName", typeof(string), "MediaServerName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string), "FKFlexibleReport", typeof(Guid)) { }
            internal proc_ReportingService_GetSingleStandardReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleStandardReportRow Newproc_ReportingService_GetSingleStandardReportRow() => (proc_ReportingService_GetSingleStandardReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleStandardReportRow(proc_ReportingService_GetSingleStandardReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleStandardReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleStandardReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleStandardReportRow : DataRow {
            internal proc_ReportingService_GetSingleStandardReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public bool IsOverMidnightNull() => IsNull("OverMidnight");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public bool IsFKHighTimeIntervalNull() => IsNull("FKHighTimeInterval");
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public bool IsFKLowTimeIntervalNull() => IsNull("FKLowTimeInterval");
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IsFKReportPeriodIntervalNull() => IsNull("FKReportPeriodInterval");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public bool IsLastNameNull() => IsNull("LastName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public Guid FKFlexibleReport { get => (Guid)this["FKFlexibleReport"]; set => this["FKFlexibleReport"] = value; }
            public bool IsFKFlexibleReportNull() => IsNull("FKFlexibleReport");
        }
    }
    [Serializable]
    public partial class DSStandardReportGuidDevice : DataSet {
        public DSStandardReportGuidDevice() {
            DataSetName = "DSStandardReportGuidDevice";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_STANDARD_GUID;
            Tables.Add(new proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable());
        }
        public proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable proc_ReportingService_GetSingleStandardGuidDeviceReport => (proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable)Tables["proc_ReportingService_GetSingleStandardGuidDeviceReport"];
        public partial class proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleStandardGuidDeviceReportRow> {
            public proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable() : base("proc_ReportingService_GetSingleStandardGuidDeviceReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "OverMidnight", typeof(bool), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKReportPeriodInterval", typeof(int), "FKBaseReport", typeof(Guid), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "FirstName", typeof(string), "LastName", typeof(string), "MediaServerName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleStandardGuidDeviceReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleStandardGuidDeviceReportRow Newproc_ReportingService_GetSingleStandardGuidDeviceReportRow() => (proc_ReportingService_GetSingleStandardGuidDeviceReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleStandardGuidDeviceReportRow(proc_ReportingService_GetSingleStandardGuidDeviceReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleStandardGuidDeviceReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleStandardGuidDeviceReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleStandardGuidDeviceReportRow : DataRow {
            internal proc_ReportingService_GetSingleStandardGuidDeviceReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public bool IsOverMidnightNull() => IsNull("OverMidnight");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public bool IsFKHighTimeIntervalNull() => IsNull("FKHighTimeInterval");
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public bool IsFKLowTimeIntervalNull() => IsNull("FKLowTimeInterval");
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IsFKReportPeriodIntervalNull() => IsNull("FKReportPeriodInterval");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public bool IsLastNameNull() => IsNull("LastName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSNoParamReport : DataSet {
        public DSNoParamReport() {
            DataSetName = "DSNoParamReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_NO_PARAM;
            Tables.Add(new proc_ReportingService_GetSingleReportBaseDataTable());
        }
        public proc_ReportingService_GetSingleReportBaseDataTable proc_ReportingService_GetSingleReportBase => (proc_ReportingService_GetSingleReportBaseDataTable)Tables["proc_ReportingService_GetSingleReportBase"];
        public partial class proc_ReportingService_GetSingleReportBaseDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleReportBaseRow> {
            public proc_ReportingService_GetSingleReportBaseDataTable() : base("proc_ReportingService_GetSingleReportBase", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleReportBaseDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleReportBaseRow Newproc_ReportingService_GetSingleReportBaseRow() => (proc_ReportingService_GetSingleReportBaseRow)NewRow();
            public void Addproc_ReportingService_GetSingleReportBaseRow(proc_ReportingService_GetSingleReportBaseRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleReportBaseRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleReportBaseRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleReportBaseRow : DataRow {
            internal proc_ReportingService_GetSingleReportBaseRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSSingleDeviceReport : DataSet {
        public DSSingleDeviceReport() {
            DataSetName = "DSSingleDeviceReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_SINGLE_DEVICE;
            Tables.Add(new proc_ReportingService_GetSingleSingleDeviceReportDataTable());
        }
        public proc_ReportingService_GetSingleSingleDeviceReportDataTable proc_ReportingService_GetSingleSingleDeviceReport => (proc_ReportingService_GetSingleSingleDeviceReportDataTable)Tables["proc_ReportingService_GetSingleSingleDeviceReport"];
        public partial class proc_ReportingService_GetSingleSingleDeviceReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleSingleDeviceReportRow> {
            public proc_ReportingService_GetSingleSingleDeviceReportDataTable() : base("proc_ReportingService_GetSingleSingleDeviceReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "Reporting", typeof(string), "FirstName", typeof(string), "LastName", typeof(string), "MediaServerName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleSingleDeviceReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleSingleDeviceReportRow Newproc_ReportingService_GetSingleSingleDeviceReportRow() => (proc_ReportingService_GetSingleSingleDeviceReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleSingleDeviceReportRow(proc_ReportingService_GetSingleSingleDeviceReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleSingleDeviceReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleSingleDeviceReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleSingleDeviceReportRow : DataRow {
            internal proc_ReportingService_GetSingleSingleDeviceReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public bool IsLastNameNull() => IsNull("LastName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSStartEndDateReport : DataSet {
        public DSStartEndDateReport() {
            DataSetName = "DSStartEndDateReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_START_END_DATE;
            Tables.Add(new proc_ReportingService_GetSingleStartEndDateReportDataTable());
        }
        public proc_ReportingService_GetSingleStartEndDateReportDataTable proc_ReportingService_GetSingleStartEndDateReport => (proc_ReportingService_GetSingleStartEndDateReportDataTable)Tables["proc_ReportingService_GetSingleStartEndDateReport"];
        public partial class proc_ReportingService_GetSingleStartEndDateReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleStartEndDateReportRow> {
            public proc_ReportingService_GetSingleStartEndDateReportDataTable() : base("proc_ReportingService_GetSingleStartEndDateReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "FKBaseReport", typeof(Guid), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "FKNodeFamily", typeof(int), "ExcelMailContactName", typeof(string)) { }
            internal proc_ReportingService_GetSingleStartEndDateReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleStartEndDateReportRow Newproc_ReportingService_GetSingleStartEndDateReportRow() => (proc_ReportingService_GetSingleStartEndDateReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleStartEndDateReportRow(proc_ReportingService_GetSingleStartEndDateReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleStartEndDateReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleStartEndDateReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleStartEndDateReportRow : DataRow {
            internal proc_ReportingService_GetSingleStartEndDateReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
        }
    }
    [Serializable]
    public partial class DSBrimeRa4SightReport : DataSet {
        public DSBrimeRa4SightReport() {
            DataSetName = "DSBrimeRa4SightReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BRIMERA_FORESIGHT;
            Tables.Add(new proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable proc_ReportingService_GetSingleCustomBrimeRa4SightReport => (proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable)Tables["proc_ReportingService_GetSingleCustomBrimeRa4SightReport"];
        public partial class proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow> {
            public proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable() : base("proc_ReportingService_GetSingleCustomBrimeRa4SightReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "OverMidnight", typeof(bool), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "IncludeDataForFri", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "IncludeDataForThu", typeof(bool), "FKInterval_EndHour", typeof(int), "FKInterval_StartHour", typeof(int), "FKReportPeriodInterval", typeof(int), "FKQueue", typeof(Guid), "DeviceName", typeof(string), "MediaServerName", typeof(string), "Reporting", typeof(string), "FKBaseReport", typeof(Guid), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "LoginUserName", typeof(string), "ScheduleName", typeof(string)) { }
            internal proc_ReportingService_GetSingleCustomBrimeRa4SightReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow Newproc_ReportingService_GetSingleCustomBrimeRa4SightReportRow() => (proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBrimeRa4SightReportRow(proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBrimeRa4SightReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public bool IsOverMidnightNull() => IsNull("OverMidnight");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public bool IsFKInterval_EndHourNull() => IsNull("FKInterval_EndHour");
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public bool IsFKInterval_StartHourNull() => IsNull("FKInterval_StartHour");
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IsFKReportPeriodIntervalNull() => IsNull("FKReportPeriodInterval");
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public bool IsFKQueueNull() => IsNull("FKQueue");
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public bool IsDeviceNameNull() => IsNull("DeviceName");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
        }
    }
    [Serializable]
    public partial class DSBusinessLinePerformanceByQueueReport : DataSet {
        public DSBusinessLinePerformanceByQueueReport() {
            DataSetName = "DSBusinessLinePerformanceByQueueReport";
            Namespace = ReportDataSetNamespaces.DATASET_NAMESPACE_BUSINESS_LINE_BY_QUEUE;
            Tables.Add(new proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable());
        }
        public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable)Tables["proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport"];
        public partial class proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow> {
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable() : base("proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "ExcelMailContactName", typeof(string), "LoginUserName", typeof(string), "ScheduleName", typeof(string), "DisableExtendedHours", typeof(bool), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKExtendedHoursEnd", typeof(int), "FKInterval_StartBusinessDay", typeof(int), "FKInterval_EndBusinessDay", typeof(int), "FKQueueGroup", typeof(Guid), "FKTeam", typeof(Guid), "QueueGroupDeviceName", typeof(string), "TeamDeviceName", typeof(string), "QueueGroupReporting", typeof(string), "TeamReporting", typeof(string), "FKBaseReport", typeof(Guid)) { }
            internal proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow Newproc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow() => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow(proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow : DataRow {
            internal proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public bool DisableExtendedHours { get => (bool)this["DisableExtendedHours"]; set => this["DisableExtendedHours"] = value; }
            public bool IsDisableExtendedHoursNull() => IsNull("DisableExtendedHours");
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IsIncludeDataForFriNull() => IsNull("IncludeDataForFri");
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IsIncludeDataForMonNull() => IsNull("IncludeDataForMon");
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IsIncludeDataForSatNull() => IsNull("IncludeDataForSat");
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IsIncludeDataForSunNull() => IsNull("IncludeDataForSun");
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IsIncludeDataForThuNull() => IsNull("IncludeDataForThu");
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IsIncludeDataForTueNull() => IsNull("IncludeDataForTue");
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool IsIncludeDataForWedNull() => IsNull("IncludeDataForWed");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public int FKExtendedHoursEnd { get => (int)this["FKExtendedHoursEnd"]; set => this["FKExtendedHoursEnd"] = value; }
            public bool IsFKExtendedHoursEndNull() => IsNull("FKExtendedHoursEnd");
            public int FKInterval_StartBusinessDay { get => (int)this["FKInterval_StartBusinessDay"]; set => this["FKInterval_StartBusinessDay"] = value; }
            public bool IsFKInterval_StartBusinessDayNull() => IsNull("FKInterval_StartBusinessDay");
            public int FKInterval_EndBusinessDay { get => (int)this["FKInterval_EndBusinessDay"]; set => this["FKInterval_EndBusinessDay"] = value; }
            public bool IsFKInterval_EndBusinessDayNull() => IsNull("FKInterval_EndBusinessDay");
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public bool IsFKQueueGroupNull() => IsNull("FKQueueGroup");
            public Guid FKTeam { get => (Guid)this["FKTeam"]; set => this["FKTeam"] = value; }
            public bool IsFKTeamNull() => IsNull("FKTeam");
            public string QueueGroupDeviceName { get => (string)this["QueueGroupDeviceName"]; set => this["QueueGroupDeviceName"] = value; }
            public bool IsQueueGroupDeviceNameNull() => IsNull("QueueGroupDeviceName");
            public string TeamDeviceName { get => (string)this["TeamDeviceName"]; set => this["TeamDeviceName"] = value; }
            public bool IsTeamDeviceNameNull() => IsNull("TeamDeviceName");
            public string QueueGroupReporting { get => (string)this["QueueGroupReporting"]; set => this["QueueGroupReporting"] = value; }
            public bool IsQueueGroupReportingNull() => IsNull("QueueGroupReporting");
            public string TeamReporting { get => (string)this["TeamReporting"]; set => this["TeamReporting"] = value; }
            public bool IsTeamReportingNull() => IsNull("TeamReporting");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
        }
    }
    [Serializable]
    public partial class DSSingleGUIDDeviceReport : DataSet {
        public DSSingleGUIDDeviceReport() {
            DataSetName = "DSSingleGUIDDeviceReport";
            Tables.Add(new proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable());
        }
        public proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable proc_ReportingService_GetSingleSingleGUIDDeviceReport => (proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable)Tables["proc_ReportingService_GetSingleSingleGUIDDeviceReport"];
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleSingleGUIDDeviceReportRow> {
            public proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable() : base("proc_ReportingService_GetSingleSingleGUIDDeviceReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "FKDevice", typeof(Guid), "FirstName", typeof(string), "FKDeviceType", typeof(int), "MediaServerName", typeof(string), "Reporting", typeof(string), "FKBaseReport", typeof(Guid), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "LoginUserName", typeof(string), "ScheduleName", typeof(string), "FKNodeFamily", typeof(int)) { }
            internal proc_ReportingService_GetSingleSingleGUIDDeviceReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleSingleGUIDDeviceReportRow Newproc_ReportingService_GetSingleSingleGUIDDeviceReportRow() => (proc_ReportingService_GetSingleSingleGUIDDeviceReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleSingleGUIDDeviceReportRow(proc_ReportingService_GetSingleSingleGUIDDeviceReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleSingleGUIDDeviceReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleSingleGUIDDeviceReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceReportRow : DataRow {
            internal proc_ReportingService_GetSingleSingleGUIDDeviceReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
        }
    }
    [Serializable]
    public partial class DSSingleGUIDDeviceStartEndDateReport : DataSet {
        public DSSingleGUIDDeviceStartEndDateReport() {
            DataSetName = "DSSingleGUIDDeviceStartEndDateReport";
            Tables.Add(new proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable());
        }
        public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable)Tables["proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport"];
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow> {
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable() : base("proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKDevice", typeof(Guid), "FirstName", typeof(string), "FKDeviceType", typeof(int), "MediaServerName", typeof(string), "Reporting", typeof(string), "FKBaseReport", typeof(Guid), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "LoginUserName", typeof(string), "ScheduleName", typeof(string), "FKNodeFamily", typeof(int)) { }
            internal proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow Newproc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow() => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow(proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow : DataRow {
            internal proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public bool IsFKBaseReportNull() => IsNull("FKBaseReport");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
        }
    }
    [Serializable]
    public partial class DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport : DataSet {
        public DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport() {
            DataSetName = "DSSingleGUIDDeviceStartEndDateReportWithSecondIntDeviceReport";
            Tables.Add(new proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable());
        }
        public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable)Tables["proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport"];
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow> {
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable() : base("proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKDevice", typeof(Guid), "FirstName", typeof(string), "FKDeviceType", typeof(int), "FKSecondDevice", typeof(Guid), "Device2Name", typeof(string), "FKSecondDeviceType", typeof(int), "MediaServerName", typeof(string), "Reporting", typeof(string), "Device2Reporting", typeof(string), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "LoginUserName", typeof(string), "ScheduleName", typeof(string), "FKNodeFamily", typeof(int)) { }
            internal proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow Newproc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow() => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow)NewRow();
            public void Addproc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow(proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow : DataRow {
            internal proc_ReportingService_GetSingleSingleGUIDDeviceStartEndDateWithSecondIntDeviceReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => IsNull("Pkey");
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public bool IsFKReportNull() => IsNull("FKReport");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public bool IsFKUserNull() => IsNull("FKUser");
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public bool IsFKStateNull() => IsNull("FKState");
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public bool IsFKOutputLanguageNull() => IsNull("FKOutputLanguage");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool IsExcelDistIncludeChartNull() => IsNull("ExcelDistIncludeChart");
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public bool IsExcelDistPrintOutNull() => IsNull("ExcelDistPrintOut");
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool IsExcelDistFKPrintStateNull() => IsNull("ExcelDistFKPrintState");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public bool IsExcelDistFKMailStateNull() => IsNull("ExcelDistFKMailState");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public bool IsFKDeviceNull() => IsNull("FKDevice");
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => IsNull("FirstName");
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public bool IsFKDeviceTypeNull() => IsNull("FKDeviceType");
            public Guid FKSecondDevice { get => (Guid)this["FKSecondDevice"]; set => this["FKSecondDevice"] = value; }
            public bool IsFKSecondDeviceNull() => IsNull("FKSecondDevice");
            public string Device2Name { get => (string)this["Device2Name"]; set => this["Device2Name"] = value; }
            public bool IsDevice2NameNull() => IsNull("Device2Name");
            public int FKSecondDeviceType { get => (int)this["FKSecondDeviceType"]; set => this["FKSecondDeviceType"] = value; }
            public bool IsFKSecondDeviceTypeNull() => IsNull("FKSecondDeviceType");
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public bool IsMediaServerNameNull() => IsNull("MediaServerName");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => IsNull("Reporting");
            public string Device2Reporting { get => (string)this["Device2Reporting"]; set => this["Device2Reporting"] = value; }
            public bool IsDevice2ReportingNull() => IsNull("Device2Reporting");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public int FKNodeFamily { get => (int)this["FKNodeFamily"]; set => this["FKNodeFamily"] = value; }
            public bool IsFKNodeFamilyNull() => IsNull("FKNodeFamily");
        }
    }
}
