// The typed DataSets of the reporting service that no file held, from their callers (the reporting
// service, its messages and report classes (FlexibleReport reads the submitted flexible report's row), the BAL reporting client, the report designer, forecasting):
// each table has the columns and types its callers read and write; a table the service fills from a
// procedure and nobody reads by typed column has none (the fill adds them).
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types {
    using System;
    using System.Data;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

    [Serializable]
    public partial class DSClientReportDisplay : DataSet {
        public DSClientReportDisplay() {
            DataSetName = "DSClientReportDisplay";
            Tables.Add(new ClientReportListDataTable());
        }
        public ClientReportListDataTable ClientReportList => (ClientReportListDataTable)Tables["ClientReportList"];
        public partial class ClientReportListDataTable : DSYourSite.DSYourSiteTable<ClientReportListRow> {
            public ClientReportListDataTable() : base("ClientReportList", "ReportUniqueID", typeof(string), "ReportName", typeof(string), "Reporting", typeof(string), "DeviceName", typeof(string), "MediaServerName", typeof(string), "DataSetFileName", typeof(string), "FKNodeFamilyKey", typeof(int), "FKState", typeof(int), "Status", typeof(string), "IsAutoDistribution", typeof(bool), "IsFlexibleReport", typeof(bool)) { }
            internal ClientReportListDataTable(DataTable table) : base(table) { }
            public ClientReportListRow NewClientReportListRow() => (ClientReportListRow)NewRow();
            public void AddClientReportListRow(ClientReportListRow row) => Rows.Add(row);
        }
        public partial class ClientReportListRow : DataRow {
            internal ClientReportListRow(DataRowBuilder rb) : base(rb) { }
            public string ReportUniqueID { get => (string)this["ReportUniqueID"]; set => this["ReportUniqueID"] = value; }
            public string ReportName { get => (string)this["ReportName"]; set => this["ReportName"] = value; }
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public string DeviceName { get => (string)this["DeviceName"]; set => this["DeviceName"] = value; }
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public int FKNodeFamilyKey { get => (int)this["FKNodeFamilyKey"]; set => this["FKNodeFamilyKey"] = value; }
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public string Status { get => (string)this["Status"]; set => this["Status"] = value; }
            public bool IsAutoDistribution { get => (bool)this["IsAutoDistribution"]; set => this["IsAutoDistribution"] = value; }
            public bool IsFlexibleReport { get => (bool)this["IsFlexibleReport"]; set => this["IsFlexibleReport"] = value; }
        }
    }
    [Serializable]
    public partial class DSFlexibleReports : DataSet {
        public DSFlexibleReports() {
            DataSetName = "DSFlexibleReports";
            Tables.Add(new tblFlexibleReportsDataTable());
            Tables.Add(new tblDevicesDataTable());
            Tables.Add(new proc_ReportingService_GetSubmittedFlexibleReportDataTable());
        }
        public tblFlexibleReportsDataTable tblFlexibleReports => (tblFlexibleReportsDataTable)Tables["tblFlexibleReports"];
        public proc_ReportingService_GetSubmittedFlexibleReportDataTable proc_ReportingService_GetSubmittedFlexibleReport => (proc_ReportingService_GetSubmittedFlexibleReportDataTable)Tables["proc_ReportingService_GetSubmittedFlexibleReport"];
        public tblDevicesDataTable tblDevices => (tblDevicesDataTable)Tables["tblDevices"];
        public partial class tblFlexibleReportsDataTable : DSYourSite.DSYourSiteTable<tblFlexibleReportsRow> {
            public tblFlexibleReportsDataTable() : base("tblFlexibleReports", "Pkey", typeof(Guid), "ReportTitle", typeof(string), "FKCreator", typeof(Guid), "Global", typeof(ushort), "RDLocation", typeof(string)) { }
            internal tblFlexibleReportsDataTable(DataTable table) : base(table) { }
            public tblFlexibleReportsRow NewtblFlexibleReportsRow() => (tblFlexibleReportsRow)NewRow();
            public void AddtblFlexibleReportsRow(tblFlexibleReportsRow row) => Rows.Add(row);
            public tblFlexibleReportsRow FindByPkey(Guid Pkey) => (tblFlexibleReportsRow)Rows.Find(new object[] { Pkey });
        }
        public partial class tblFlexibleReportsRow : DataRow {
            internal tblFlexibleReportsRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string ReportTitle { get => (string)this["ReportTitle"]; set => this["ReportTitle"] = value; }
            public Guid FKCreator { get => (Guid)this["FKCreator"]; set => this["FKCreator"] = value; }
            public ushort Global { get => (ushort)this["Global"]; set => this["Global"] = value; }
            public string RDLocation { get => (string)this["RDLocation"]; set => this["RDLocation"] = value; }
        }
        public partial class tblDevicesDataTable : DSYourSite.DSYourSiteTable<tblDevicesRow> {
            public tblDevicesDataTable() : base("tblDevices", "PKey", typeof(Guid), "FKDeviceType", typeof(int), "FullName", typeof(string), "DisplayMediaServer", typeof(string), "Reporting", typeof(string), "FirstName", typeof(string), "LastName", typeof(string)) { }
            internal tblDevicesDataTable(DataTable table) : base(table) { }
            public tblDevicesRow NewtblDevicesRow() => (tblDevicesRow)NewRow();
            public void AddtblDevicesRow(tblDevicesRow row) => Rows.Add(row);
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
        }
        public partial class tblDevicesRow : DataRow {
            internal tblDevicesRow(DataRowBuilder rb) : base(rb) { }
            public Guid PKey { get => (Guid)this["PKey"]; set => this["PKey"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public string FullName { get => (string)this["FullName"]; set => this["FullName"] = value; }
            public string DisplayMediaServer { get => (string)this["DisplayMediaServer"]; set => this["DisplayMediaServer"] = value; }
            public bool IsDisplayMediaServerNull() => IsNull("DisplayMediaServer");
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
        }
        public partial class proc_ReportingService_GetSubmittedFlexibleReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSubmittedFlexibleReportRow> {
            public proc_ReportingService_GetSubmittedFlexibleReportDataTable() : base("proc_ReportingService_GetSubmittedFlexibleReport", "Pkey", typeof(Guid), "FKFlexibleReport", typeof(Guid), "ExecuteString", typeof(string), "RDLocation", typeof(string), "RDLContent", typeof(string), "FKState", typeof(int), "FKRenderType", typeof(short), "FlexibleReportTitle", typeof(string), "DataSetFileName", typeof(string), "LoginUserName", typeof(string), "FKUser", typeof(Guid), "ScheduleName", typeof(string), "FKSchedule", typeof(Guid), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "ExcelDistPrintOut", typeof(bool), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "ExcelDistFKMailState", typeof(int), "ExcelDistFKPrintState", typeof(int), "FKOutputLanguage", typeof(int), "FlatRequestDate", typeof(DateTime), "RequestDate", typeof(DateTime), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime)) { }
            internal proc_ReportingService_GetSubmittedFlexibleReportDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSubmittedFlexibleReportRow Newproc_ReportingService_GetSubmittedFlexibleReportRow() => (proc_ReportingService_GetSubmittedFlexibleReportRow)NewRow();
            public void Addproc_ReportingService_GetSubmittedFlexibleReportRow(proc_ReportingService_GetSubmittedFlexibleReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSubmittedFlexibleReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSubmittedFlexibleReportRow)Rows.Find(new object[] { Pkey });
            public DataColumn FKRenderTypeColumn => Columns["FKRenderType"];
        }
        public partial class proc_ReportingService_GetSubmittedFlexibleReportRow : DataRow {
            internal proc_ReportingService_GetSubmittedFlexibleReportRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public Guid FKFlexibleReport { get => (Guid)this["FKFlexibleReport"]; set => this["FKFlexibleReport"] = value; }
            public string ExecuteString { get => (string)this["ExecuteString"]; set => this["ExecuteString"] = value; }
            public string RDLocation { get => (string)this["RDLocation"]; set => this["RDLocation"] = value; }
            public string RDLContent { get => (string)this["RDLContent"]; set => this["RDLContent"] = value; }
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public short FKRenderType { get => (short)this["FKRenderType"]; set => this["FKRenderType"] = value; }
            public string FlexibleReportTitle { get => (string)this["FlexibleReportTitle"]; set => this["FlexibleReportTitle"] = value; }
            public bool IsFlexibleReportTitleNull() => IsNull("FlexibleReportTitle");
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool IsDataSetFileNameNull() => IsNull("DataSetFileName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public bool IsFKScheduleNull() => IsNull("FKSchedule");
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public bool IsFlatRequestDateNull() => IsNull("FlatRequestDate");
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
            public bool IsRequestDateNull() => IsNull("RequestDate");
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => IsNull("StartDate");
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => IsNull("EndDate");
        }
    }
    [Serializable]
    public partial class DSRDLReports : DataSet {
        public DSRDLReports() {
            DataSetName = "DSRDLReports";
            Tables.Add(new tblRDL_ReportsDataTable());
            Tables.Add(new tblFlexibleReportsDataTable());
            Tables.Add(new proc_ReportingService_GetSubmittedRDLReportDataTable());
        }
        public tblRDL_ReportsDataTable tblRDL_Reports => (tblRDL_ReportsDataTable)Tables["tblRDL_Reports"];
        public tblFlexibleReportsDataTable tblFlexibleReports => (tblFlexibleReportsDataTable)Tables["tblFlexibleReports"];
        public proc_ReportingService_GetSubmittedRDLReportDataTable proc_ReportingService_GetSubmittedRDLReport => (proc_ReportingService_GetSubmittedRDLReportDataTable)Tables["proc_ReportingService_GetSubmittedRDLReport"];
        // the RDL report definitions, as DSFlexibleReports holds the flexible ones
        public partial class tblFlexibleReportsDataTable : DSYourSite.DSYourSiteTable<tblFlexibleReportsRow> {
            public tblFlexibleReportsDataTable() : base("tblFlexibleReports", "Pkey", typeof(Guid), "ReportTitle", typeof(string), "FKCreator", typeof(Guid), "Global", typeof(ushort), "RDLocation", typeof(string)) { }
            internal tblFlexibleReportsDataTable(DataTable table) : base(table) { }
        }
        public partial class tblFlexibleReportsRow : DataRow {
            internal tblFlexibleReportsRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string ReportTitle { get => (string)this["ReportTitle"]; set => this["ReportTitle"] = value; }
            public string RDLocation { get => (string)this["RDLocation"]; set => this["RDLocation"] = value; }
        }
        public partial class proc_ReportingService_GetSubmittedRDLReportDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSubmittedRDLReportRow> {
            public proc_ReportingService_GetSubmittedRDLReportDataTable() : base("proc_ReportingService_GetSubmittedRDLReport", "Pkey", typeof(Guid), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "RequestDate", typeof(DateTime), "FlatRequestDate", typeof(DateTime), "FKUser", typeof(Guid), "FKState", typeof(int), "FKOutputLanguage", typeof(int), "DataSetFileName", typeof(string), "ExcelDistIncludeChart", typeof(bool), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistPrintOut", typeof(bool), "ExcelDistFKPrintState", typeof(int), "ExcelDistFKMailState", typeof(int), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistEmailSpecifiedAddress", typeof(string), "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "ScheduleName", typeof(string), "LoginUserName", typeof(string), "ExcelMailGroupName", typeof(string), "ExcelMailContactName", typeof(string), "FKFlexibleReport", typeof(Guid), "FKRenderType", typeof(int), "ExecuteString", typeof(string), "FlexibleReportTitle", typeof(string), "RDLLocation", typeof(string), "FKRDLReport", typeof(Guid), "RDLContent", typeof(string), "ReportParameters", typeof(string)) { }
            internal proc_ReportingService_GetSubmittedRDLReportDataTable(DataTable table) : base(table) { }
            public DataColumn FKRenderTypeColumn => Columns["FKRenderType"];
            public proc_ReportingService_GetSubmittedRDLReportRow Newproc_ReportingService_GetSubmittedRDLReportRow() => (proc_ReportingService_GetSubmittedRDLReportRow)NewRow();
            public void Addproc_ReportingService_GetSubmittedRDLReportRow(proc_ReportingService_GetSubmittedRDLReportRow row) => Rows.Add(row);
            public proc_ReportingService_GetSubmittedRDLReportRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSubmittedRDLReportRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSubmittedRDLReportRow : DataRow {
            internal proc_ReportingService_GetSubmittedRDLReportRow(DataRowBuilder rb) : base(rb) { }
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
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool IsScheduleNameNull() => IsNull("ScheduleName");
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public bool IsLoginUserNameNull() => IsNull("LoginUserName");
            public string ExcelMailGroupName { get => (string)this["ExcelMailGroupName"]; set => this["ExcelMailGroupName"] = value; }
            public bool IsExcelMailGroupNameNull() => IsNull("ExcelMailGroupName");
            public string ExcelMailContactName { get => (string)this["ExcelMailContactName"]; set => this["ExcelMailContactName"] = value; }
            public bool IsExcelMailContactNameNull() => IsNull("ExcelMailContactName");
            public Guid FKFlexibleReport { get => (Guid)this["FKFlexibleReport"]; set => this["FKFlexibleReport"] = value; }
            public bool IsFKFlexibleReportNull() => IsNull("FKFlexibleReport");
            public int FKRenderType { get => (int)this["FKRenderType"]; set => this["FKRenderType"] = value; }
            public bool IsFKRenderTypeNull() => IsNull("FKRenderType");
            public string ExecuteString { get => (string)this["ExecuteString"]; set => this["ExecuteString"] = value; }
            public bool IsExecuteStringNull() => IsNull("ExecuteString");
            public string FlexibleReportTitle { get => (string)this["FlexibleReportTitle"]; set => this["FlexibleReportTitle"] = value; }
            public bool IsFlexibleReportTitleNull() => IsNull("FlexibleReportTitle");
            public string RDLLocation { get => (string)this["RDLLocation"]; set => this["RDLLocation"] = value; }
            public bool IsRDLLocationNull() => IsNull("RDLLocation");
            public Guid FKRDLReport { get => (Guid)this["FKRDLReport"]; set => this["FKRDLReport"] = value; }
            public bool IsFKRDLReportNull() => IsNull("FKRDLReport");
            public string RDLContent { get => (string)this["RDLContent"]; set => this["RDLContent"] = value; }
            public bool IsRDLContentNull() => IsNull("RDLContent");
            public string ReportParameters { get => (string)this["ReportParameters"]; set => this["ReportParameters"] = value; }
            public bool IsReportParametersNull() => IsNull("ReportParameters");
        }
        public partial class tblRDL_ReportsDataTable : DSYourSite.DSYourSiteTable<tblRDL_ReportsRow> {
            public tblRDL_ReportsDataTable() : base("tblRDL_Reports") { }
            internal tblRDL_ReportsDataTable(DataTable table) : base(table) { }
            public tblRDL_ReportsRow NewtblRDL_ReportsRow() => (tblRDL_ReportsRow)NewRow();
            public void AddtblRDL_ReportsRow(tblRDL_ReportsRow row) => Rows.Add(row);
        }
        public partial class tblRDL_ReportsRow : DataRow {
            internal tblRDL_ReportsRow(DataRowBuilder rb) : base(rb) { }
        }
    }
    [Serializable]
    public partial class DSReportPropertyBag : DataSet {
        public DSReportPropertyBag() {
            DataSetName = "DSReportPropertyBag";
            Tables.Add(new PropertyBagDataTable());
        }
        public PropertyBagDataTable PropertyBag => (PropertyBagDataTable)Tables["PropertyBag"];
        public partial class PropertyBagDataTable : DSYourSite.DSYourSiteTable<PropertyBagRow> {
            public PropertyBagDataTable() : base("PropertyBag", "Key", typeof(string), "Value", typeof(string)) { }
            internal PropertyBagDataTable(DataTable table) : base(table) { }
            public PropertyBagRow NewPropertyBagRow() => (PropertyBagRow)NewRow();
            public void AddPropertyBagRow(PropertyBagRow row) => Rows.Add(row);
        }
        public partial class PropertyBagRow : DataRow {
            internal PropertyBagRow(DataRowBuilder rb) : base(rb) { }
            public string Key { get => (string)this["Key"]; set => this["Key"] = value; }
            public string Value { get => (string)this["Value"]; set => this["Value"] = value; }
        }
    }
    [Serializable]
    public partial class DSReportProcessing : DataSet {
        public DSReportProcessing() {
            DataSetName = "DSReportProcessing";
            Tables.Add(new tblReportProcessingDataTable());
        }
        public tblReportProcessingDataTable tblReportProcessing => (tblReportProcessingDataTable)Tables["tblReportProcessing"];
        public partial class tblReportProcessingDataTable : DSYourSite.DSYourSiteTable<tblReportProcessingRow> {
            public tblReportProcessingDataTable() : base("tblReportProcessing", "ReportID", typeof(Guid), "ReportName", typeof(string), "ReportType", typeof(int), "ReportState", typeof(int), "UserID", typeof(Guid), "UserName", typeof(string), "DataSetFileName", typeof(string), "GenerationComplete", typeof(bool), "ExceptionStackTraces", typeof(string)) { }
            internal tblReportProcessingDataTable(DataTable table) : base(table) { }
            public tblReportProcessingRow NewtblReportProcessingRow() => (tblReportProcessingRow)NewRow();
            public void AddtblReportProcessingRow(tblReportProcessingRow row) => Rows.Add(row);
        }
        public partial class tblReportProcessingRow : DataRow {
            internal tblReportProcessingRow(DataRowBuilder rb) : base(rb) { }
            public Guid ReportID { get => (Guid)this["ReportID"]; set => this["ReportID"] = value; }
            public string ReportName { get => (string)this["ReportName"]; set => this["ReportName"] = value; }
            public int ReportType { get => (int)this["ReportType"]; set => this["ReportType"] = value; }
            public int ReportState { get => (int)this["ReportState"]; set => this["ReportState"] = value; }
            public Guid UserID { get => (Guid)this["UserID"]; set => this["UserID"] = value; }
            public string UserName { get => (string)this["UserName"]; set => this["UserName"] = value; }
            public string DataSetFileName { get => (string)this["DataSetFileName"]; set => this["DataSetFileName"] = value; }
            public bool GenerationComplete { get => (bool)this["GenerationComplete"]; set => this["GenerationComplete"] = value; }
            public string ExceptionStackTraces { get => (string)this["ExceptionStackTraces"]; set => this["ExceptionStackTraces"] = value; }
        }
    }
    [Serializable]
    public partial class DSReportScheduleProcessing : DataSet {
        public DSReportScheduleProcessing() {
            DataSetName = "DSReportScheduleProcessing";
            Tables.Add(new tblReportScheduleProcessingDataTable());
        }
        public tblReportScheduleProcessingDataTable tblReportScheduleProcessing => (tblReportScheduleProcessingDataTable)Tables["tblReportScheduleProcessing"];
        public partial class tblReportScheduleProcessingDataTable : DSYourSite.DSYourSiteTable<tblReportScheduleProcessingRow> {
            public tblReportScheduleProcessingDataTable() : base("tblReportScheduleProcessing", "ScheduleID", typeof(Guid), "ScheduleName", typeof(string), "ProcessingComplete", typeof(bool), "PreviousRunDate", typeof(DateTime), "NewRunDate", typeof(DateTime), "ExceptionStackTraces", typeof(string)) { }
            internal tblReportScheduleProcessingDataTable(DataTable table) : base(table) { }
            public tblReportScheduleProcessingRow NewtblReportScheduleProcessingRow() => (tblReportScheduleProcessingRow)NewRow();
            public void AddtblReportScheduleProcessingRow(tblReportScheduleProcessingRow row) => Rows.Add(row);
        }
        public partial class tblReportScheduleProcessingRow : DataRow {
            internal tblReportScheduleProcessingRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public string ScheduleName { get => (string)this["ScheduleName"]; set => this["ScheduleName"] = value; }
            public bool ProcessingComplete { get => (bool)this["ProcessingComplete"]; set => this["ProcessingComplete"] = value; }
            public DateTime PreviousRunDate { get => (DateTime)this["PreviousRunDate"]; set => this["PreviousRunDate"] = value; }
            public DateTime NewRunDate { get => (DateTime)this["NewRunDate"]; set => this["NewRunDate"] = value; }
            public string ExceptionStackTraces { get => (string)this["ExceptionStackTraces"]; set => this["ExceptionStackTraces"] = value; }
        }
    }
    [Serializable]
    public partial class DSReportStateCounts : DataSet {
        public DSReportStateCounts() {
            DataSetName = "DSReportStateCounts";
            Tables.Add(new proc_ReportingService_GetReportStateCountsDataTable());
        }
        public proc_ReportingService_GetReportStateCountsDataTable proc_ReportingService_GetReportStateCounts => (proc_ReportingService_GetReportStateCountsDataTable)Tables["proc_ReportingService_GetReportStateCounts"];
        public partial class proc_ReportingService_GetReportStateCountsDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetReportStateCountsRow> {
            public proc_ReportingService_GetReportStateCountsDataTable() : base("proc_ReportingService_GetReportStateCounts") { }
            internal proc_ReportingService_GetReportStateCountsDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetReportStateCountsRow Newproc_ReportingService_GetReportStateCountsRow() => (proc_ReportingService_GetReportStateCountsRow)NewRow();
            public void Addproc_ReportingService_GetReportStateCountsRow(proc_ReportingService_GetReportStateCountsRow row) => Rows.Add(row);
        }
        public partial class proc_ReportingService_GetReportStateCountsRow : DataRow {
            internal proc_ReportingService_GetReportStateCountsRow(DataRowBuilder rb) : base(rb) { }
        }
    }
    [Serializable]
    public partial class DSGeneratedReportStatistics : DataSet {
        public DSGeneratedReportStatistics() {
            DataSetName = "DSGeneratedReportStatistics";
            Tables.Add(new SummarizeStatisticsDataTable());
        }
        public SummarizeStatisticsDataTable SummarizeStatistics => (SummarizeStatisticsDataTable)Tables["SummarizeStatistics"];
        public partial class SummarizeStatisticsDataTable : DSYourSite.DSYourSiteTable<SummarizeStatisticsRow> {
            public SummarizeStatisticsDataTable() : base("SummarizeStatistics") { }
            internal SummarizeStatisticsDataTable(DataTable table) : base(table) { }
            public SummarizeStatisticsRow NewSummarizeStatisticsRow() => (SummarizeStatisticsRow)NewRow();
            public void AddSummarizeStatisticsRow(SummarizeStatisticsRow row) => Rows.Add(row);
        }
        public partial class SummarizeStatisticsRow : DataRow {
            internal SummarizeStatisticsRow(DataRowBuilder rb) : base(rb) { }
        }
    }
    [Serializable]
    public partial class DSForecasting : DataSet {
        public DSForecasting() {
            DataSetName = "DSForecasting";
            Tables.Add(new HistoricalCallDataDataTable());
            Tables.Add(new ServiceTargetsDataTable());
            Tables.Add(new AverageTalkTimeDataTable());
            Tables.Add(new SchedNameCodeDataTable());
            Tables.Add(new ForecastedDataDataTable());
        }
        public HistoricalCallDataDataTable HistoricalCallData => (HistoricalCallDataDataTable)Tables["HistoricalCallData"];
        public ServiceTargetsDataTable ServiceTargets => (ServiceTargetsDataTable)Tables["ServiceTargets"];
        public AverageTalkTimeDataTable AverageTalkTime => (AverageTalkTimeDataTable)Tables["AverageTalkTime"];
        public SchedNameCodeDataTable SchedNameCode => (SchedNameCodeDataTable)Tables["SchedNameCode"];
        public ForecastedDataDataTable ForecastedData => (ForecastedDataDataTable)Tables["ForecastedData"];
        public partial class HistoricalCallDataDataTable : DSYourSite.DSYourSiteTable<HistoricalCallDataRow> {
            public HistoricalCallDataDataTable() : base("HistoricalCallData", "StartTime", typeof(DateTime), "Sunday_Historical_CallsOffered", typeof(int), "Sunday_Historical_AverageTalkTime", typeof(float), "Sunday_Historical_AgentsRequired", typeof(int), "Sunday_Historical_AgentsScheduled", typeof(int), "Sunday_Adjusted_CallsOffered", typeof(int), "Sunday_Adjusted_AverageTalkTime", typeof(float), "Sunday_Adjusted_AgentsRequired", typeof(int), "Sunday_Adjusted_AgentsScheduled", typeof(int), "Monday_Historical_CallsOffered", typeof(int), "Monday_Historical_AverageTalkTime", typeof(float), "Monday_Historical_AgentsRequired", typeof(int), "Monday_Historical_AgentsScheduled", typeof(int), "Monday_Adjusted_CallsOffered", typeof(int), "Monday_Adjusted_AverageTalkTime", typeof(float), "Monday_Adjusted_AgentsRequired", typeof(int), "Monday_Adjusted_AgentsScheduled", typeof(int), "Tuesday_Historical_CallsOffered", typeof(int), "Tuesday_Historical_AverageTalkTime", typeof(float), "Tuesday_Historical_AgentsRequired", typeof(int), "Tuesday_Historical_AgentsScheduled", typeof(int), "Tuesday_Adjusted_CallsOffered", typeof(int), "Tuesday_Adjusted_AverageTalkTime", typeof(float), "Tuesday_Adjusted_AgentsRequired", typeof(int), "Tuesday_Adjusted_AgentsScheduled", typeof(int), "Wednesday_Historical_CallsOffered", typeof(int), "Wednesday_Historical_AverageTalkTime", typeof(float), "Wednesday_Historical_AgentsRequired", typeof(int), "Wednesday_Historical_AgentsScheduled", typeof(int), "Wednesday_Adjusted_CallsOffered", typeof(int), "Wednesday_Adjusted_AverageTalkTime", typeof(float), "Wednesday_Adjusted_AgentsRequired", typeof(int), "Wednesday_Adjusted_AgentsScheduled", typeof(int), "Thursday_Historical_CallsOffered", typeof(int), "Thursday_Historical_AverageTalkTime", typeof(float), "Thursday_Historical_AgentsRequired", typeof(int), "Thursday_Historical_AgentsScheduled", typeof(int), "Thursday_Adjusted_CallsOffered", typeof(int), "Thursday_Adjusted_AverageTalkTime", typeof(float), "Thursday_Adjusted_AgentsRequired", typeof(int), "Thursday_Adjusted_AgentsScheduled", typeof(int), "Friday_Historical_CallsOffered", typeof(int), "Friday_Historical_AverageTalkTime", typeof(float), "Friday_Historical_AgentsRequired", typeof(int), "Friday_Historical_AgentsScheduled", typeof(int), "Friday_Adjusted_CallsOffered", typeof(int), "Friday_Adjusted_AverageTalkTime", typeof(float), "Friday_Adjusted_AgentsRequired", typeof(int), "Friday_Adjusted_AgentsScheduled", typeof(int), "Saturday_Historical_CallsOffered", typeof(int), "Saturday_Historical_AverageTalkTime", typeof(float), "Saturday_Historical_AgentsRequired", typeof(int), "Saturday_Historical_AgentsScheduled", typeof(int), "Saturday_Adjusted_CallsOffered", typeof(int), "Saturday_Adjusted_AverageTalkTime", typeof(float), "Saturday_Adjusted_AgentsRequired", typeof(int), "Saturday_Adjusted_AgentsScheduled", typeof(int)) { }
            internal HistoricalCallDataDataTable(DataTable table) : base(table) { }
            public HistoricalCallDataRow NewHistoricalCallDataRow() => (HistoricalCallDataRow)NewRow();
            public void AddHistoricalCallDataRow(HistoricalCallDataRow row) => Rows.Add(row);
        }
        public partial class HistoricalCallDataRow : DataRow {
            internal HistoricalCallDataRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartTime { get => (DateTime)this["StartTime"]; set => this["StartTime"] = value; }
            public int Sunday_Historical_CallsOffered { get => (int)this["Sunday_Historical_CallsOffered"]; set => this["Sunday_Historical_CallsOffered"] = value; }
            public float Sunday_Historical_AverageTalkTime { get => (float)this["Sunday_Historical_AverageTalkTime"]; set => this["Sunday_Historical_AverageTalkTime"] = value; }
            public int Sunday_Historical_AgentsRequired { get => (int)this["Sunday_Historical_AgentsRequired"]; set => this["Sunday_Historical_AgentsRequired"] = value; }
            public int Sunday_Historical_AgentsScheduled { get => (int)this["Sunday_Historical_AgentsScheduled"]; set => this["Sunday_Historical_AgentsScheduled"] = value; }
            public int Sunday_Adjusted_CallsOffered { get => (int)this["Sunday_Adjusted_CallsOffered"]; set => this["Sunday_Adjusted_CallsOffered"] = value; }
            public float Sunday_Adjusted_AverageTalkTime { get => (float)this["Sunday_Adjusted_AverageTalkTime"]; set => this["Sunday_Adjusted_AverageTalkTime"] = value; }
            public int Sunday_Adjusted_AgentsRequired { get => (int)this["Sunday_Adjusted_AgentsRequired"]; set => this["Sunday_Adjusted_AgentsRequired"] = value; }
            public int Sunday_Adjusted_AgentsScheduled { get => (int)this["Sunday_Adjusted_AgentsScheduled"]; set => this["Sunday_Adjusted_AgentsScheduled"] = value; }
            public int Monday_Historical_CallsOffered { get => (int)this["Monday_Historical_CallsOffered"]; set => this["Monday_Historical_CallsOffered"] = value; }
            public float Monday_Historical_AverageTalkTime { get => (float)this["Monday_Historical_AverageTalkTime"]; set => this["Monday_Historical_AverageTalkTime"] = value; }
            public int Monday_Historical_AgentsRequired { get => (int)this["Monday_Historical_AgentsRequired"]; set => this["Monday_Historical_AgentsRequired"] = value; }
            public int Monday_Historical_AgentsScheduled { get => (int)this["Monday_Historical_AgentsScheduled"]; set => this["Monday_Historical_AgentsScheduled"] = value; }
            public int Monday_Adjusted_CallsOffered { get => (int)this["Monday_Adjusted_CallsOffered"]; set => this["Monday_Adjusted_CallsOffered"] = value; }
            public float Monday_Adjusted_AverageTalkTime { get => (float)this["Monday_Adjusted_AverageTalkTime"]; set => this["Monday_Adjusted_AverageTalkTime"] = value; }
            public int Monday_Adjusted_AgentsRequired { get => (int)this["Monday_Adjusted_AgentsRequired"]; set => this["Monday_Adjusted_AgentsRequired"] = value; }
            public int Monday_Adjusted_AgentsScheduled { get => (int)this["Monday_Adjusted_AgentsScheduled"]; set => this["Monday_Adjusted_AgentsScheduled"] = value; }
            public int Tuesday_Historical_CallsOffered { get => (int)this["Tuesday_Historical_CallsOffered"]; set => this["Tuesday_Historical_CallsOffered"] = value; }
            public float Tuesday_Historical_AverageTalkTime { get => (float)this["Tuesday_Historical_AverageTalkTime"]; set => this["Tuesday_Historical_AverageTalkTime"] = value; }
            public int Tuesday_Historical_AgentsRequired { get => (int)this["Tuesday_Historical_AgentsRequired"]; set => this["Tuesday_Historical_AgentsRequired"] = value; }
            public int Tuesday_Historical_AgentsScheduled { get => (int)this["Tuesday_Historical_AgentsScheduled"]; set => this["Tuesday_Historical_AgentsScheduled"] = value; }
            public int Tuesday_Adjusted_CallsOffered { get => (int)this["Tuesday_Adjusted_CallsOffered"]; set => this["Tuesday_Adjusted_CallsOffered"] = value; }
            public float Tuesday_Adjusted_AverageTalkTime { get => (float)this["Tuesday_Adjusted_AverageTalkTime"]; set => this["Tuesday_Adjusted_AverageTalkTime"] = value; }
            public int Tuesday_Adjusted_AgentsRequired { get => (int)this["Tuesday_Adjusted_AgentsRequired"]; set => this["Tuesday_Adjusted_AgentsRequired"] = value; }
            public int Tuesday_Adjusted_AgentsScheduled { get => (int)this["Tuesday_Adjusted_AgentsScheduled"]; set => this["Tuesday_Adjusted_AgentsScheduled"] = value; }
            public int Wednesday_Historical_CallsOffered { get => (int)this["Wednesday_Historical_CallsOffered"]; set => this["Wednesday_Historical_CallsOffered"] = value; }
            public float Wednesday_Historical_AverageTalkTime { get => (float)this["Wednesday_Historical_AverageTalkTime"]; set => this["Wednesday_Historical_AverageTalkTime"] = value; }
            public int Wednesday_Historical_AgentsRequired { get => (int)this["Wednesday_Historical_AgentsRequired"]; set => this["Wednesday_Historical_AgentsRequired"] = value; }
            public int Wednesday_Historical_AgentsScheduled { get => (int)this["Wednesday_Historical_AgentsScheduled"]; set => this["Wednesday_Historical_AgentsScheduled"] = value; }
            public int Wednesday_Adjusted_CallsOffered { get => (int)this["Wednesday_Adjusted_CallsOffered"]; set => this["Wednesday_Adjusted_CallsOffered"] = value; }
            public float Wednesday_Adjusted_AverageTalkTime { get => (float)this["Wednesday_Adjusted_AverageTalkTime"]; set => this["Wednesday_Adjusted_AverageTalkTime"] = value; }
            public int Wednesday_Adjusted_AgentsRequired { get => (int)this["Wednesday_Adjusted_AgentsRequired"]; set => this["Wednesday_Adjusted_AgentsRequired"] = value; }
            public int Wednesday_Adjusted_AgentsScheduled { get => (int)this["Wednesday_Adjusted_AgentsScheduled"]; set => this["Wednesday_Adjusted_AgentsScheduled"] = value; }
            public int Thursday_Historical_CallsOffered { get => (int)this["Thursday_Historical_CallsOffered"]; set => this["Thursday_Historical_CallsOffered"] = value; }
            public float Thursday_Historical_AverageTalkTime { get => (float)this["Thursday_Historical_AverageTalkTime"]; set => this["Thursday_Historical_AverageTalkTime"] = value; }
            public int Thursday_Historical_AgentsRequired { get => (int)this["Thursday_Historical_AgentsRequired"]; set => this["Thursday_Historical_AgentsRequired"] = value; }
            public int Thursday_Historical_AgentsScheduled { get => (int)this["Thursday_Historical_AgentsScheduled"]; set => this["Thursday_Historical_AgentsScheduled"] = value; }
            public int Thursday_Adjusted_CallsOffered { get => (int)this["Thursday_Adjusted_CallsOffered"]; set => this["Thursday_Adjusted_CallsOffered"] = value; }
            public float Thursday_Adjusted_AverageTalkTime { get => (float)this["Thursday_Adjusted_AverageTalkTime"]; set => this["Thursday_Adjusted_AverageTalkTime"] = value; }
            public int Thursday_Adjusted_AgentsRequired { get => (int)this["Thursday_Adjusted_AgentsRequired"]; set => this["Thursday_Adjusted_AgentsRequired"] = value; }
            public int Thursday_Adjusted_AgentsScheduled { get => (int)this["Thursday_Adjusted_AgentsScheduled"]; set => this["Thursday_Adjusted_AgentsScheduled"] = value; }
            public int Friday_Historical_CallsOffered { get => (int)this["Friday_Historical_CallsOffered"]; set => this["Friday_Historical_CallsOffered"] = value; }
            public float Friday_Historical_AverageTalkTime { get => (float)this["Friday_Historical_AverageTalkTime"]; set => this["Friday_Historical_AverageTalkTime"] = value; }
            public int Friday_Historical_AgentsRequired { get => (int)this["Friday_Historical_AgentsRequired"]; set => this["Friday_Historical_AgentsRequired"] = value; }
            public int Friday_Historical_AgentsScheduled { get => (int)this["Friday_Historical_AgentsScheduled"]; set => this["Friday_Historical_AgentsScheduled"] = value; }
            public int Friday_Adjusted_CallsOffered { get => (int)this["Friday_Adjusted_CallsOffered"]; set => this["Friday_Adjusted_CallsOffered"] = value; }
            public float Friday_Adjusted_AverageTalkTime { get => (float)this["Friday_Adjusted_AverageTalkTime"]; set => this["Friday_Adjusted_AverageTalkTime"] = value; }
            public int Friday_Adjusted_AgentsRequired { get => (int)this["Friday_Adjusted_AgentsRequired"]; set => this["Friday_Adjusted_AgentsRequired"] = value; }
            public int Friday_Adjusted_AgentsScheduled { get => (int)this["Friday_Adjusted_AgentsScheduled"]; set => this["Friday_Adjusted_AgentsScheduled"] = value; }
            public int Saturday_Historical_CallsOffered { get => (int)this["Saturday_Historical_CallsOffered"]; set => this["Saturday_Historical_CallsOffered"] = value; }
            public float Saturday_Historical_AverageTalkTime { get => (float)this["Saturday_Historical_AverageTalkTime"]; set => this["Saturday_Historical_AverageTalkTime"] = value; }
            public int Saturday_Historical_AgentsRequired { get => (int)this["Saturday_Historical_AgentsRequired"]; set => this["Saturday_Historical_AgentsRequired"] = value; }
            public int Saturday_Historical_AgentsScheduled { get => (int)this["Saturday_Historical_AgentsScheduled"]; set => this["Saturday_Historical_AgentsScheduled"] = value; }
            public int Saturday_Adjusted_CallsOffered { get => (int)this["Saturday_Adjusted_CallsOffered"]; set => this["Saturday_Adjusted_CallsOffered"] = value; }
            public float Saturday_Adjusted_AverageTalkTime { get => (float)this["Saturday_Adjusted_AverageTalkTime"]; set => this["Saturday_Adjusted_AverageTalkTime"] = value; }
            public int Saturday_Adjusted_AgentsRequired { get => (int)this["Saturday_Adjusted_AgentsRequired"]; set => this["Saturday_Adjusted_AgentsRequired"] = value; }
            public int Saturday_Adjusted_AgentsScheduled { get => (int)this["Saturday_Adjusted_AgentsScheduled"]; set => this["Saturday_Adjusted_AgentsScheduled"] = value; }
        }
        public partial class ServiceTargetsDataTable : DSYourSite.DSYourSiteTable<ServiceTargetsRow> {
            public ServiceTargetsDataTable() : base("ServiceTargets", "Interval", typeof(int), "Original_ServiceLevel", typeof(int), "Adjusted_ServiceLevel", typeof(int), "Original_ServiceLevelPercentage", typeof(float), "Adjusted_ServiceLevelPercentage", typeof(float), "Original_AgentEfficiency", typeof(float), "Adjusted_AgentEfficiency", typeof(float), "Original_WrapUp", typeof(int), "Adjusted_WrapUp", typeof(int)) { }
            internal ServiceTargetsDataTable(DataTable table) : base(table) { }
            public ServiceTargetsRow NewServiceTargetsRow() => (ServiceTargetsRow)NewRow();
            public void AddServiceTargetsRow(ServiceTargetsRow row) => Rows.Add(row);
        }
        public partial class ServiceTargetsRow : DataRow {
            internal ServiceTargetsRow(DataRowBuilder rb) : base(rb) { }
            public int Interval { get => (int)this["Interval"]; set => this["Interval"] = value; }
            public int Original_ServiceLevel { get => (int)this["Original_ServiceLevel"]; set => this["Original_ServiceLevel"] = value; }
            public int Adjusted_ServiceLevel { get => (int)this["Adjusted_ServiceLevel"]; set => this["Adjusted_ServiceLevel"] = value; }
            public float Original_ServiceLevelPercentage { get => (float)this["Original_ServiceLevelPercentage"]; set => this["Original_ServiceLevelPercentage"] = value; }
            public float Adjusted_ServiceLevelPercentage { get => (float)this["Adjusted_ServiceLevelPercentage"]; set => this["Adjusted_ServiceLevelPercentage"] = value; }
            public float Original_AgentEfficiency { get => (float)this["Original_AgentEfficiency"]; set => this["Original_AgentEfficiency"] = value; }
            public float Adjusted_AgentEfficiency { get => (float)this["Adjusted_AgentEfficiency"]; set => this["Adjusted_AgentEfficiency"] = value; }
            public int Original_WrapUp { get => (int)this["Original_WrapUp"]; set => this["Original_WrapUp"] = value; }
            public int Adjusted_WrapUp { get => (int)this["Adjusted_WrapUp"]; set => this["Adjusted_WrapUp"] = value; }
        }
        public partial class AverageTalkTimeDataTable : DSYourSite.DSYourSiteTable<AverageTalkTimeRow> {
            public AverageTalkTimeDataTable() : base("AverageTalkTime", "Sunday_Historical_AverageTalkTime", typeof(float), "Monday_Historical_AverageTalkTime", typeof(float), "Tuesday_Historical_AverageTalkTime", typeof(float), "Wednesday_Historical_AverageTalkTime", typeof(float), "Thursday_Historical_AverageTalkTime", typeof(float), "Friday_Historical_AverageTalkTime", typeof(float), "Saturday_Historical_AverageTalkTime", typeof(float)) { }
            internal AverageTalkTimeDataTable(DataTable table) : base(table) { }
            public AverageTalkTimeRow NewAverageTalkTimeRow() => (AverageTalkTimeRow)NewRow();
            public void AddAverageTalkTimeRow(AverageTalkTimeRow row) => Rows.Add(row);
        }
        public partial class AverageTalkTimeRow : DataRow {
            internal AverageTalkTimeRow(DataRowBuilder rb) : base(rb) { }
            public float Sunday_Historical_AverageTalkTime { get => (float)this["Sunday_Historical_AverageTalkTime"]; set => this["Sunday_Historical_AverageTalkTime"] = value; }
            public float Monday_Historical_AverageTalkTime { get => (float)this["Monday_Historical_AverageTalkTime"]; set => this["Monday_Historical_AverageTalkTime"] = value; }
            public float Tuesday_Historical_AverageTalkTime { get => (float)this["Tuesday_Historical_AverageTalkTime"]; set => this["Tuesday_Historical_AverageTalkTime"] = value; }
            public float Wednesday_Historical_AverageTalkTime { get => (float)this["Wednesday_Historical_AverageTalkTime"]; set => this["Wednesday_Historical_AverageTalkTime"] = value; }
            public float Thursday_Historical_AverageTalkTime { get => (float)this["Thursday_Historical_AverageTalkTime"]; set => this["Thursday_Historical_AverageTalkTime"] = value; }
            public float Friday_Historical_AverageTalkTime { get => (float)this["Friday_Historical_AverageTalkTime"]; set => this["Friday_Historical_AverageTalkTime"] = value; }
            public float Saturday_Historical_AverageTalkTime { get => (float)this["Saturday_Historical_AverageTalkTime"]; set => this["Saturday_Historical_AverageTalkTime"] = value; }
        }
        public partial class SchedNameCodeDataTable : DSYourSite.DSYourSiteTable<SchedNameCodeRow> {
            public SchedNameCodeDataTable() : base("SchedNameCode", "SCHEDNAMECODE", typeof(Guid), "LABELTEXT", typeof(string)) { }
            internal SchedNameCodeDataTable(DataTable table) : base(table) { }
            public SchedNameCodeRow NewSchedNameCodeRow() => (SchedNameCodeRow)NewRow();
            public void AddSchedNameCodeRow(SchedNameCodeRow row) => Rows.Add(row);
            public SchedNameCodeRow AddSchedNameCodeRow(Guid SCHEDNAMECODE, string LABELTEXT) { var r = NewSchedNameCodeRow(); r.SCHEDNAMECODE = SCHEDNAMECODE; r.LABELTEXT = LABELTEXT; Rows.Add(r); return r; }
        }
        public partial class SchedNameCodeRow : DataRow {
            internal SchedNameCodeRow(DataRowBuilder rb) : base(rb) { }
            public Guid SCHEDNAMECODE { get => (Guid)this["SCHEDNAMECODE"]; set => this["SCHEDNAMECODE"] = value; }
            public string LABELTEXT { get => (string)this["LABELTEXT"]; set => this["LABELTEXT"] = value; }
        }
        public partial class ForecastedDataDataTable : DSYourSite.DSYourSiteTable<ForecastedDataRow> {
            public ForecastedDataDataTable() : base("ForecastedData", "SCHEDNAMECODE", typeof(Guid), "STARTDT", typeof(DateTime), "ENDDT", typeof(DateTime), "NUMPEOPLE", typeof(int)) { }
            internal ForecastedDataDataTable(DataTable table) : base(table) { }
            public ForecastedDataRow NewForecastedDataRow() => (ForecastedDataRow)NewRow();
            public void AddForecastedDataRow(ForecastedDataRow row) => Rows.Add(row);
            public ForecastedDataRow AddForecastedDataRow(SchedNameCodeRow SchedNameCodeRow, DateTime STARTDT, DateTime ENDDT, int NUMPEOPLE) { var r = NewForecastedDataRow(); r.SCHEDNAMECODE = SchedNameCodeRow.SCHEDNAMECODE; r.STARTDT = STARTDT; r.ENDDT = ENDDT; r.NUMPEOPLE = NUMPEOPLE; Rows.Add(r); return r; }
        }
        public partial class ForecastedDataRow : DataRow {
            internal ForecastedDataRow(DataRowBuilder rb) : base(rb) { }
            public Guid SCHEDNAMECODE { get => (Guid)this["SCHEDNAMECODE"]; set => this["SCHEDNAMECODE"] = value; }
            public DateTime STARTDT { get => (DateTime)this["STARTDT"]; set => this["STARTDT"] = value; }
            public DateTime ENDDT { get => (DateTime)this["ENDDT"]; set => this["ENDDT"] = value; }
            public int NUMPEOPLE { get => (int)this["NUMPEOPLE"]; set => this["NUMPEOPLE"] = value; }
        }
    }
}
