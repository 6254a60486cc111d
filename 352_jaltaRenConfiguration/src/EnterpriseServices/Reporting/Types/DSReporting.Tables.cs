// The members of DSReporting that its one piece (ReadXmlSerializable, InitVars) does not hold: the
// constructor, tables and rows, their columns and types as the reporting clients and report classes
// read and write them; a table filled from a procedure and read by no typed column has none.
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types {
    using System;
    using System.Data;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

    public partial class DSReporting {
        public DSReporting() {
            DataSetName = "DSReporting";
            Tables.Add(new tblReport_Custom_BRIRERAAgentGroupDataReportDataTable());
            Tables.Add(new tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable());
            Tables.Add(new tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable());
            Tables.Add(new tblReport_Custom_BusinessLinePerformanceByQueueDataTable());
            Tables.Add(new tblReport_Custom_BRIRERAQueueGroupDataReportDataTable());
            Tables.Add(new tblReport_StandardDataTable());
            Tables.Add(new tblReport_BaseDataTable());
            Tables.Add(new tblReport_Custom_BrimeRa4SightDataTable());
            Tables.Add(new tblReport_Custom_BenefitAndProviderDataTable());
            Tables.Add(new tblReport_Custom_BusinessLinePerformanceByPeriodDataTable());
            Tables.Add(new proc_ReportingService_GetSingleReportScheduleDataTable());
            Tables.Add(new tblReport_SingleDeviceDataTable());
            Tables.Add(new tblReport_SingleDeviceStartEndDateDataTable());
            Tables.Add(new tblReport_SingleGUIDDeviceDataTable());
            Tables.Add(new tblReport_SingleGUIDDeviceStartEndDateDataTable());
            Tables.Add(new tblReport_StartEndDateDataTable());
            Tables.Add(new tblReport_Custom_TelreVoDataTable());
            Tables.Add(new tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable());
            Tables.Add(new proc_ReportingService_GetScheduleAutoMailDevicesDataTable());
            Tables.Add(new tblReport_StandardGuidDeviceDataTable());
            Tables.Add(new tblFlexibleReportsDataTable());
            Tables.Add(new tblReport_SubmitFlexibleReportDataTable());
            Tables.Add(new tblReport_SubmitRDLReportDataTable());
            Tables.Add(new tblRDL_ReportsDataTable());
            Tables.Add(new ClientReportListDataTable());
            InitVars();
        }
        private tblReport_Custom_BRIRERAAgentGroupDataReportDataTable tabletblReport_Custom_BRIRERAAgentGroupDataReport;
        public tblReport_Custom_BRIRERAAgentGroupDataReportDataTable tblReport_Custom_BRIRERAAgentGroupDataReport => tabletblReport_Custom_BRIRERAAgentGroupDataReport;
        private tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable tabletblReport_Custom_DalnoTroQueueGroupPerformanceByQueue;
        public tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue => tabletblReport_Custom_DalnoTroQueueGroupPerformanceByQueue;
        private tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable tabletblReport_Custom_DNISGroupbyAreaCodebyDNIS;
        public tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable tblReport_Custom_DNISGroupbyAreaCodebyDNIS => tabletblReport_Custom_DNISGroupbyAreaCodebyDNIS;
        private tblReport_Custom_BusinessLinePerformanceByQueueDataTable tabletblReport_Custom_BusinessLinePerformanceByQueue;
        public tblReport_Custom_BusinessLinePerformanceByQueueDataTable tblReport_Custom_BusinessLinePerformanceByQueue => tabletblReport_Custom_BusinessLinePerformanceByQueue;
        private tblReport_Custom_BRIRERAQueueGroupDataReportDataTable tabletblReport_Custom_BRIRERAQueueGroupDataReport;
        public tblReport_Custom_BRIRERAQueueGroupDataReportDataTable tblReport_Custom_BRIRERAQueueGroupDataReport => tabletblReport_Custom_BRIRERAQueueGroupDataReport;
        private tblReport_StandardDataTable tabletblReport_Standard;
        public tblReport_StandardDataTable tblReport_Standard => tabletblReport_Standard;
        private tblReport_BaseDataTable tabletblReport_Base;
        public tblReport_BaseDataTable tblReport_Base => tabletblReport_Base;
        private tblReport_Custom_BrimeRa4SightDataTable tabletblReport_Custom_BrimeRa4Sight;
        public tblReport_Custom_BrimeRa4SightDataTable tblReport_Custom_BrimeRa4Sight => tabletblReport_Custom_BrimeRa4Sight;
        private tblReport_Custom_BenefitAndProviderDataTable tabletblReport_Custom_BenefitAndProvider;
        public tblReport_Custom_BenefitAndProviderDataTable tblReport_Custom_BenefitAndProvider => tabletblReport_Custom_BenefitAndProvider;
        private tblReport_Custom_BusinessLinePerformanceByPeriodDataTable tabletblReport_Custom_BusinessLinePerformanceByPeriod;
        public tblReport_Custom_BusinessLinePerformanceByPeriodDataTable tblReport_Custom_BusinessLinePerformanceByPeriod => tabletblReport_Custom_BusinessLinePerformanceByPeriod;
        private proc_ReportingService_GetSingleReportScheduleDataTable tableproc_ReportingService_GetSingleReportSchedule;
        public proc_ReportingService_GetSingleReportScheduleDataTable proc_ReportingService_GetSingleReportSchedule => tableproc_ReportingService_GetSingleReportSchedule;
        private tblReport_SingleDeviceDataTable tabletblReport_SingleDevice;
        public tblReport_SingleDeviceDataTable tblReport_SingleDevice => tabletblReport_SingleDevice;
        private tblReport_SingleDeviceStartEndDateDataTable tabletblReport_SingleDeviceStartEndDate;
        public tblReport_SingleDeviceStartEndDateDataTable tblReport_SingleDeviceStartEndDate => tabletblReport_SingleDeviceStartEndDate;
        private tblReport_SingleGUIDDeviceDataTable tabletblReport_SingleGUIDDevice;
        public tblReport_SingleGUIDDeviceDataTable tblReport_SingleGUIDDevice => tabletblReport_SingleGUIDDevice;
        private tblReport_SingleGUIDDeviceStartEndDateDataTable tabletblReport_SingleGUIDDeviceStartEndDate;
        public tblReport_SingleGUIDDeviceStartEndDateDataTable tblReport_SingleGUIDDeviceStartEndDate => tabletblReport_SingleGUIDDeviceStartEndDate;
        private tblReport_StartEndDateDataTable tabletblReport_StartEndDate;
        public tblReport_StartEndDateDataTable tblReport_StartEndDate => tabletblReport_StartEndDate;
        private tblReport_Custom_TelreVoDataTable tabletblReport_Custom_TelreVo;
        public tblReport_Custom_TelreVoDataTable tblReport_Custom_TelreVo => tabletblReport_Custom_TelreVo;
        private tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable tabletblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice;
        public tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice => tabletblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice;
        private proc_ReportingService_GetScheduleAutoMailDevicesDataTable tableproc_ReportingService_GetScheduleAutoMailDevices;
        public proc_ReportingService_GetScheduleAutoMailDevicesDataTable proc_ReportingService_GetScheduleAutoMailDevices => tableproc_ReportingService_GetScheduleAutoMailDevices;
        private tblReport_StandardGuidDeviceDataTable tabletblReport_StandardGuidDevice;
        public tblReport_StandardGuidDeviceDataTable tblReport_StandardGuidDevice => tabletblReport_StandardGuidDevice;
        private tblFlexibleReportsDataTable tabletblFlexibleReports;
        public tblFlexibleReportsDataTable tblFlexibleReports => tabletblFlexibleReports;
        private tblReport_SubmitFlexibleReportDataTable tabletblReport_SubmitFlexibleReport;
        public tblReport_SubmitFlexibleReportDataTable tblReport_SubmitFlexibleReport => tabletblReport_SubmitFlexibleReport;
        private tblReport_SubmitRDLReportDataTable tabletblReport_SubmitRDLReport;
        public tblReport_SubmitRDLReportDataTable tblReport_SubmitRDLReport => tabletblReport_SubmitRDLReport;
        private tblRDL_ReportsDataTable tabletblRDL_Reports;
        public tblRDL_ReportsDataTable tblRDL_Reports => tabletblRDL_Reports;
        private ClientReportListDataTable tableClientReportList;
        public ClientReportListDataTable ClientReportList => tableClientReportList;
        private DataRelation relationtblReport_Base_tblReport_SubmitFlexibleReport;
        private DataRelation relationtblFlexibleReports_tblReport_SubmitFlexibleReport;
        private DataRelation relationtblReport_SubmitRDLReport_tblReport_Base;
        private DataRelation relationtblRDL_Reports_tblReport_SubmitRDLReport;
        public partial class tblReport_Custom_BRIRERAAgentGroupDataReportDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BRIRERAAgentGroupDataReportRow> {
            public tblReport_Custom_BRIRERAAgentGroupDataReportDataTable() : base("tblReport_Custom_BRIRERAAgentGroupDataReport", "EndDate", typeof(DateTime), "FKAgentGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BRIRERAAgentGroupDataReportDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BRIRERAAgentGroupDataReportRow NewtblReport_Custom_BRIRERAAgentGroupDataReportRow() => (tblReport_Custom_BRIRERAAgentGroupDataReportRow)NewRow();
            public void AddtblReport_Custom_BRIRERAAgentGroupDataReportRow(tblReport_Custom_BRIRERAAgentGroupDataReportRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BRIRERAAgentGroupDataReportRow : DataRow {
            internal tblReport_Custom_BRIRERAAgentGroupDataReportRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow> {
            public tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable() : base("tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKQueueGroup", typeof(Guid), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "OverMidnight", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow NewtblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow() => (tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow)NewRow();
            public void AddtblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow(tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow : DataRow {
            internal tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_DNISGroupbyAreaCodebyDNISRow> {
            public tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable() : base("tblReport_Custom_DNISGroupbyAreaCodebyDNIS", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDNISGroup", typeof(Guid), "FKInterval_EndHour", typeof(int), "FKInterval_StartHour", typeof(int), "FKReportPeriodInterval", typeof(int), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_DNISGroupbyAreaCodebyDNISRow NewtblReport_Custom_DNISGroupbyAreaCodebyDNISRow() => (tblReport_Custom_DNISGroupbyAreaCodebyDNISRow)NewRow();
            public void AddtblReport_Custom_DNISGroupbyAreaCodebyDNISRow(tblReport_Custom_DNISGroupbyAreaCodebyDNISRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_DNISGroupbyAreaCodebyDNISRow : DataRow {
            internal tblReport_Custom_DNISGroupbyAreaCodebyDNISRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDNISGroup { get => (Guid)this["FKDNISGroup"]; set => this["FKDNISGroup"] = value; }
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_BusinessLinePerformanceByQueueDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BusinessLinePerformanceByQueueRow> {
            public tblReport_Custom_BusinessLinePerformanceByQueueDataTable() : base("tblReport_Custom_BusinessLinePerformanceByQueue", "DisableExtendedHours", typeof(bool), "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKExtendedHoursEnd", typeof(int), "FKInterval_EndBusinessDay", typeof(int), "FKInterval_StartBusinessDay", typeof(int), "FKQueueGroup", typeof(Guid), "FKTeam", typeof(Guid), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BusinessLinePerformanceByQueueDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BusinessLinePerformanceByQueueRow NewtblReport_Custom_BusinessLinePerformanceByQueueRow() => (tblReport_Custom_BusinessLinePerformanceByQueueRow)NewRow();
            public void AddtblReport_Custom_BusinessLinePerformanceByQueueRow(tblReport_Custom_BusinessLinePerformanceByQueueRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BusinessLinePerformanceByQueueRow : DataRow {
            internal tblReport_Custom_BusinessLinePerformanceByQueueRow(DataRowBuilder rb) : base(rb) { }
            public bool DisableExtendedHours { get => (bool)this["DisableExtendedHours"]; set => this["DisableExtendedHours"] = value; }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKExtendedHoursEnd { get => (int)this["FKExtendedHoursEnd"]; set => this["FKExtendedHoursEnd"] = value; }
            public int FKInterval_EndBusinessDay { get => (int)this["FKInterval_EndBusinessDay"]; set => this["FKInterval_EndBusinessDay"] = value; }
            public int FKInterval_StartBusinessDay { get => (int)this["FKInterval_StartBusinessDay"]; set => this["FKInterval_StartBusinessDay"] = value; }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public Guid FKTeam { get => (Guid)this["FKTeam"]; set => this["FKTeam"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_BRIRERAQueueGroupDataReportDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BRIRERAQueueGroupDataReportRow> {
            public tblReport_Custom_BRIRERAQueueGroupDataReportDataTable() : base("tblReport_Custom_BRIRERAQueueGroupDataReport", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKQueueGroup", typeof(Guid), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BRIRERAQueueGroupDataReportDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BRIRERAQueueGroupDataReportRow NewtblReport_Custom_BRIRERAQueueGroupDataReportRow() => (tblReport_Custom_BRIRERAQueueGroupDataReportRow)NewRow();
            public void AddtblReport_Custom_BRIRERAQueueGroupDataReportRow(tblReport_Custom_BRIRERAQueueGroupDataReportRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BRIRERAQueueGroupDataReportRow : DataRow {
            internal tblReport_Custom_BRIRERAQueueGroupDataReportRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_StandardDataTable : DSYourSite.DSYourSiteTable<tblReport_StandardRow> {
            public tblReport_StandardDataTable() : base("tblReport_Standard", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKReportPeriodInterval", typeof(int), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "OverMidnight", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_StandardDataTable(DataTable table) : base(table) { }
            public tblReport_StandardRow NewtblReport_StandardRow() => (tblReport_StandardRow)NewRow();
            public void AddtblReport_StandardRow(tblReport_StandardRow row) => Rows.Add(row);
        }
        public partial class tblReport_StandardRow : DataRow {
            internal tblReport_StandardRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_BaseDataTable : DSYourSite.DSYourSiteTable<tblReport_BaseRow> {
            public tblReport_BaseDataTable() : base("tblReport_Base", "ExcelDistEmailSpecifiedAddress", typeof(string), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistFKMailState", typeof(int), "ExcelDistFKPrintState", typeof(int), "ExcelDistIncludeChart", typeof(bool), "ExcelDistPrintOut", typeof(bool), "FKFlexibleReport", typeof(Guid), "FKOutputLanguage", typeof(int), "FKRDLReport", typeof(Guid), "FKRenderType", typeof(short), "FKReport", typeof(int), "FKSchedule", typeof(Guid), "FKState", typeof(int), "FKUser", typeof(Guid), "FlatRequestDate", typeof(DateTime), "Pkey", typeof(Guid), "ReportType", typeof(short), "RequestDate", typeof(DateTime)) { }
            internal tblReport_BaseDataTable(DataTable table) : base(table) { }
            public tblReport_BaseRow NewtblReport_BaseRow() => (tblReport_BaseRow)NewRow();
            public void AddtblReport_BaseRow(tblReport_BaseRow row) => Rows.Add(row);
            public tblReport_BaseRow FindByPkey(Guid Pkey) => (tblReport_BaseRow)Rows.Find(new object[] { Pkey });
        }
        public partial class tblReport_BaseRow : DataRow {
            internal tblReport_BaseRow(DataRowBuilder rb) : base(rb) { }
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public void SetExcelDistEmailSpecifiedAddressNull() => this["ExcelDistEmailSpecifiedAddress"] = DBNull.Value;
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public void SetExcelDistFKMailContactNull() => this["ExcelDistFKMailContact"] = DBNull.Value;
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public void SetExcelDistFKMailGroupNull() => this["ExcelDistFKMailGroup"] = DBNull.Value;
            public int ExcelDistFKMailState { get => (int)this["ExcelDistFKMailState"]; set => this["ExcelDistFKMailState"] = value; }
            public int ExcelDistFKPrintState { get => (int)this["ExcelDistFKPrintState"]; set => this["ExcelDistFKPrintState"] = value; }
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public Guid FKFlexibleReport { get => (Guid)this["FKFlexibleReport"]; set => this["FKFlexibleReport"] = value; }
            public int FKOutputLanguage { get => (int)this["FKOutputLanguage"]; set => this["FKOutputLanguage"] = value; }
            public Guid FKRDLReport { get => (Guid)this["FKRDLReport"]; set => this["FKRDLReport"] = value; }
            public short FKRenderType { get => (short)this["FKRenderType"]; set => this["FKRenderType"] = value; }
            public int FKReport { get => (int)this["FKReport"]; set => this["FKReport"] = value; }
            public Guid FKSchedule { get => (Guid)this["FKSchedule"]; set => this["FKSchedule"] = value; }
            public int FKState { get => (int)this["FKState"]; set => this["FKState"] = value; }
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public DateTime FlatRequestDate { get => (DateTime)this["FlatRequestDate"]; set => this["FlatRequestDate"] = value; }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public short ReportType { get => (short)this["ReportType"]; set => this["ReportType"] = value; }
            public DateTime RequestDate { get => (DateTime)this["RequestDate"]; set => this["RequestDate"] = value; }
        }
        public partial class tblReport_Custom_BrimeRa4SightDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BrimeRa4SightRow> {
            public tblReport_Custom_BrimeRa4SightDataTable() : base("tblReport_Custom_BrimeRa4Sight", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKInterval_EndHour", typeof(int), "FKInterval_StartHour", typeof(int), "FKQueue", typeof(Guid), "FKReportPeriodInterval", typeof(int), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "OverMidnight", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BrimeRa4SightDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BrimeRa4SightRow NewtblReport_Custom_BrimeRa4SightRow() => (tblReport_Custom_BrimeRa4SightRow)NewRow();
            public void AddtblReport_Custom_BrimeRa4SightRow(tblReport_Custom_BrimeRa4SightRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BrimeRa4SightRow : DataRow {
            internal tblReport_Custom_BrimeRa4SightRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_BenefitAndProviderDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BenefitAndProviderRow> {
            public tblReport_Custom_BenefitAndProviderDataTable() : base("tblReport_Custom_BenefitAndProvider", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKInterval_EndHour", typeof(int), "FKInterval_StartHour", typeof(int), "FKQueue_Benefit", typeof(Guid), "FKQueue_Provider", typeof(Guid), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BenefitAndProviderDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BenefitAndProviderRow NewtblReport_Custom_BenefitAndProviderRow() => (tblReport_Custom_BenefitAndProviderRow)NewRow();
            public void AddtblReport_Custom_BenefitAndProviderRow(tblReport_Custom_BenefitAndProviderRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BenefitAndProviderRow : DataRow {
            internal tblReport_Custom_BenefitAndProviderRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKInterval_EndHour { get => (int)this["FKInterval_EndHour"]; set => this["FKInterval_EndHour"] = value; }
            public int FKInterval_StartHour { get => (int)this["FKInterval_StartHour"]; set => this["FKInterval_StartHour"] = value; }
            public Guid FKQueue_Benefit { get => (Guid)this["FKQueue_Benefit"]; set => this["FKQueue_Benefit"] = value; }
            public Guid FKQueue_Provider { get => (Guid)this["FKQueue_Provider"]; set => this["FKQueue_Provider"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_BusinessLinePerformanceByPeriodDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_BusinessLinePerformanceByPeriodRow> {
            public tblReport_Custom_BusinessLinePerformanceByPeriodDataTable() : base("tblReport_Custom_BusinessLinePerformanceByPeriod", "EndDate", typeof(DateTime), "FKAgentGroup", typeof(Guid), "FKBaseReport", typeof(Guid), "FKInterval_EndBusinessDay", typeof(int), "FKInterval_StartBusinessDay", typeof(int), "FKQueue", typeof(Guid), "FKReportPeriodInterval", typeof(int), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_BusinessLinePerformanceByPeriodDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_BusinessLinePerformanceByPeriodRow NewtblReport_Custom_BusinessLinePerformanceByPeriodRow() => (tblReport_Custom_BusinessLinePerformanceByPeriodRow)NewRow();
            public void AddtblReport_Custom_BusinessLinePerformanceByPeriodRow(tblReport_Custom_BusinessLinePerformanceByPeriodRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_BusinessLinePerformanceByPeriodRow : DataRow {
            internal tblReport_Custom_BusinessLinePerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKAgentGroup { get => (Guid)this["FKAgentGroup"]; set => this["FKAgentGroup"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKInterval_EndBusinessDay { get => (int)this["FKInterval_EndBusinessDay"]; set => this["FKInterval_EndBusinessDay"] = value; }
            public int FKInterval_StartBusinessDay { get => (int)this["FKInterval_StartBusinessDay"]; set => this["FKInterval_StartBusinessDay"] = value; }
            public Guid FKQueue { get => (Guid)this["FKQueue"]; set => this["FKQueue"] = value; }
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class proc_ReportingService_GetSingleReportScheduleDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetSingleReportScheduleRow> {
            public proc_ReportingService_GetSingleReportScheduleDataTable() : base("proc_ReportingService_GetSingleReportSchedule", "ExcelDistEmailSpecifiedAddress", typeof(string), "ExcelDistFKMailContact", typeof(Guid), "ExcelDistFKMailGroup", typeof(Guid), "ExcelDistIncludeChart", typeof(bool), "ExcelDistPrintOut", typeof(bool), "FKRunTime", typeof(int), "FKStartInterval", typeof(int), "FKTimeSpan", typeof(int), "FKUser", typeof(Guid), "FromDate", typeof(DateTime), "LoginUserName", typeof(string), "MailGroupName", typeof(string), "Name", typeof(string), "Pkey", typeof(Guid), "RunNextDate", typeof(DateTime), "RunTimeDescription", typeof(string), "ScheduleType", typeof(int), "StartTime", typeof(string), "TimeSpanDescription", typeof(string)) { }
            internal proc_ReportingService_GetSingleReportScheduleDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetSingleReportScheduleRow Newproc_ReportingService_GetSingleReportScheduleRow() => (proc_ReportingService_GetSingleReportScheduleRow)NewRow();
            public void Addproc_ReportingService_GetSingleReportScheduleRow(proc_ReportingService_GetSingleReportScheduleRow row) => Rows.Add(row);
            public proc_ReportingService_GetSingleReportScheduleRow FindByPkey(Guid Pkey) => (proc_ReportingService_GetSingleReportScheduleRow)Rows.Find(new object[] { Pkey });
        }
        public partial class proc_ReportingService_GetSingleReportScheduleRow : DataRow {
            internal proc_ReportingService_GetSingleReportScheduleRow(DataRowBuilder rb) : base(rb) { }
            public string ExcelDistEmailSpecifiedAddress { get => (string)this["ExcelDistEmailSpecifiedAddress"]; set => this["ExcelDistEmailSpecifiedAddress"] = value; }
            public bool IsExcelDistEmailSpecifiedAddressNull() => IsNull("ExcelDistEmailSpecifiedAddress");
            public void SetExcelDistEmailSpecifiedAddressNull() => this["ExcelDistEmailSpecifiedAddress"] = DBNull.Value;
            public Guid ExcelDistFKMailContact { get => (Guid)this["ExcelDistFKMailContact"]; set => this["ExcelDistFKMailContact"] = value; }
            public bool IsExcelDistFKMailContactNull() => IsNull("ExcelDistFKMailContact");
            public void SetExcelDistFKMailContactNull() => this["ExcelDistFKMailContact"] = DBNull.Value;
            public Guid ExcelDistFKMailGroup { get => (Guid)this["ExcelDistFKMailGroup"]; set => this["ExcelDistFKMailGroup"] = value; }
            public bool IsExcelDistFKMailGroupNull() => IsNull("ExcelDistFKMailGroup");
            public void SetExcelDistFKMailGroupNull() => this["ExcelDistFKMailGroup"] = DBNull.Value;
            public bool ExcelDistIncludeChart { get => (bool)this["ExcelDistIncludeChart"]; set => this["ExcelDistIncludeChart"] = value; }
            public bool ExcelDistPrintOut { get => (bool)this["ExcelDistPrintOut"]; set => this["ExcelDistPrintOut"] = value; }
            public int FKRunTime { get => (int)this["FKRunTime"]; set => this["FKRunTime"] = value; }
            public int FKStartInterval { get => (int)this["FKStartInterval"]; set => this["FKStartInterval"] = value; }
            public int FKTimeSpan { get => (int)this["FKTimeSpan"]; set => this["FKTimeSpan"] = value; }
            public Guid FKUser { get => (Guid)this["FKUser"]; set => this["FKUser"] = value; }
            public DateTime FromDate { get => (DateTime)this["FromDate"]; set => this["FromDate"] = value; }
            public bool IsFromDateNull() => IsNull("FromDate");
            public void SetFromDateNull() => this["FromDate"] = DBNull.Value;
            public string LoginUserName { get => (string)this["LoginUserName"]; set => this["LoginUserName"] = value; }
            public string MailGroupName { get => (string)this["MailGroupName"]; set => this["MailGroupName"] = value; }
            public bool IsMailGroupNameNull() => IsNull("MailGroupName");
            public void SetMailGroupNameNull() => this["MailGroupName"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public DateTime RunNextDate { get => (DateTime)this["RunNextDate"]; set => this["RunNextDate"] = value; }
            public string RunTimeDescription { get => (string)this["RunTimeDescription"]; set => this["RunTimeDescription"] = value; }
            public int ScheduleType { get => (int)this["ScheduleType"]; set => this["ScheduleType"] = value; }
            public string StartTime { get => (string)this["StartTime"]; set => this["StartTime"] = value; }
            public string TimeSpanDescription { get => (string)this["TimeSpanDescription"]; set => this["TimeSpanDescription"] = value; }
        }
        public partial class tblReport_SingleDeviceDataTable : DSYourSite.DSYourSiteTable<tblReport_SingleDeviceRow> {
            public tblReport_SingleDeviceDataTable() : base("tblReport_SingleDevice", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKQueueGroup", typeof(Guid), "StartDate", typeof(DateTime)) { }
            internal tblReport_SingleDeviceDataTable(DataTable table) : base(table) { }
            public tblReport_SingleDeviceRow NewtblReport_SingleDeviceRow() => (tblReport_SingleDeviceRow)NewRow();
            public void AddtblReport_SingleDeviceRow(tblReport_SingleDeviceRow row) => Rows.Add(row);
        }
        public partial class tblReport_SingleDeviceRow : DataRow {
            internal tblReport_SingleDeviceRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_SingleDeviceStartEndDateDataTable : DSYourSite.DSYourSiteTable<tblReport_SingleDeviceStartEndDateRow> {
            public tblReport_SingleDeviceStartEndDateDataTable() : base("tblReport_SingleDeviceStartEndDate", "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKBaseReport", typeof(Guid)) { }
            internal tblReport_SingleDeviceStartEndDateDataTable(DataTable table) : base(table) { }
            public tblReport_SingleDeviceStartEndDateRow NewtblReport_SingleDeviceStartEndDateRow() => (tblReport_SingleDeviceStartEndDateRow)NewRow();
            public void AddtblReport_SingleDeviceStartEndDateRow(tblReport_SingleDeviceStartEndDateRow row) => Rows.Add(row);
        }
        public partial class tblReport_SingleDeviceStartEndDateRow : DataRow {
            internal tblReport_SingleDeviceStartEndDateRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
        }
        public partial class tblReport_SingleGUIDDeviceDataTable : DSYourSite.DSYourSiteTable<tblReport_SingleGUIDDeviceRow> {
            public tblReport_SingleGUIDDeviceDataTable() : base("tblReport_SingleGUIDDevice", "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKBaseReport", typeof(Guid)) { }
            internal tblReport_SingleGUIDDeviceDataTable(DataTable table) : base(table) { }
            public tblReport_SingleGUIDDeviceRow NewtblReport_SingleGUIDDeviceRow() => (tblReport_SingleGUIDDeviceRow)NewRow();
            public void AddtblReport_SingleGUIDDeviceRow(tblReport_SingleGUIDDeviceRow row) => Rows.Add(row);
        }
        public partial class tblReport_SingleGUIDDeviceRow : DataRow {
            internal tblReport_SingleGUIDDeviceRow(DataRowBuilder rb) : base(rb) { }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
        }
        public partial class tblReport_SingleGUIDDeviceStartEndDateDataTable : DSYourSite.DSYourSiteTable<tblReport_SingleGUIDDeviceStartEndDateRow> {
            public tblReport_SingleGUIDDeviceStartEndDateDataTable() : base("tblReport_SingleGUIDDeviceStartEndDate", "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKBaseReport", typeof(Guid)) { }
            internal tblReport_SingleGUIDDeviceStartEndDateDataTable(DataTable table) : base(table) { }
            public tblReport_SingleGUIDDeviceStartEndDateRow NewtblReport_SingleGUIDDeviceStartEndDateRow() => (tblReport_SingleGUIDDeviceStartEndDateRow)NewRow();
            public void AddtblReport_SingleGUIDDeviceStartEndDateRow(tblReport_SingleGUIDDeviceStartEndDateRow row) => Rows.Add(row);
        }
        public partial class tblReport_SingleGUIDDeviceStartEndDateRow : DataRow {
            internal tblReport_SingleGUIDDeviceStartEndDateRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
        }
        public partial class tblReport_StartEndDateDataTable : DSYourSite.DSYourSiteTable<tblReport_StartEndDateRow> {
            public tblReport_StartEndDateDataTable() : base("tblReport_StartEndDate", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKQueueGroup", typeof(Guid), "StartDate", typeof(DateTime)) { }
            internal tblReport_StartEndDateDataTable(DataTable table) : base(table) { }
            public tblReport_StartEndDateRow NewtblReport_StartEndDateRow() => (tblReport_StartEndDateRow)NewRow();
            public void AddtblReport_StartEndDateRow(tblReport_StartEndDateRow row) => Rows.Add(row);
        }
        public partial class tblReport_StartEndDateRow : DataRow {
            internal tblReport_StartEndDateRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKQueueGroup { get => (Guid)this["FKQueueGroup"]; set => this["FKQueueGroup"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_Custom_TelreVoDataTable : DSYourSite.DSYourSiteTable<tblReport_Custom_TelreVoRow> {
            public tblReport_Custom_TelreVoDataTable() : base("tblReport_Custom_TelreVo", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKQueueGroup1", typeof(Guid), "FKQueueGroup2", typeof(Guid), "FKQueueGroup3", typeof(Guid), "FKQueueGroup4", typeof(Guid), "FKQueueGroup5", typeof(Guid), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_Custom_TelreVoDataTable(DataTable table) : base(table) { }
            public tblReport_Custom_TelreVoRow NewtblReport_Custom_TelreVoRow() => (tblReport_Custom_TelreVoRow)NewRow();
            public void AddtblReport_Custom_TelreVoRow(tblReport_Custom_TelreVoRow row) => Rows.Add(row);
        }
        public partial class tblReport_Custom_TelreVoRow : DataRow {
            internal tblReport_Custom_TelreVoRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public Guid FKQueueGroup1 { get => (Guid)this["FKQueueGroup1"]; set => this["FKQueueGroup1"] = value; }
            public Guid FKQueueGroup2 { get => (Guid)this["FKQueueGroup2"]; set => this["FKQueueGroup2"] = value; }
            public Guid FKQueueGroup3 { get => (Guid)this["FKQueueGroup3"]; set => this["FKQueueGroup3"] = value; }
            public Guid FKQueueGroup4 { get => (Guid)this["FKQueueGroup4"]; set => this["FKQueueGroup4"] = value; }
            public Guid FKQueueGroup5 { get => (Guid)this["FKQueueGroup5"]; set => this["FKQueueGroup5"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable : DSYourSite.DSYourSiteTable<tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow> {
            public tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable() : base("tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice", "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKBaseReport", typeof(Guid), "FKSecondDevice", typeof(Guid), "FKSecondDeviceType", typeof(int)) { }
            internal tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable(DataTable table) : base(table) { }
            public tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow NewtblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow() => (tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow)NewRow();
            public void AddtblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow(tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow row) => Rows.Add(row);
        }
        public partial class tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow : DataRow {
            internal tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKSecondDevice { get => (Guid)this["FKSecondDevice"]; set => this["FKSecondDevice"] = value; }
            public int FKSecondDeviceType { get => (int)this["FKSecondDeviceType"]; set => this["FKSecondDeviceType"] = value; }
        }
        public partial class proc_ReportingService_GetScheduleAutoMailDevicesDataTable : DSYourSite.DSYourSiteTable<proc_ReportingService_GetScheduleAutoMailDevicesRow> {
            public proc_ReportingService_GetScheduleAutoMailDevicesDataTable() : base("proc_ReportingService_GetScheduleAutoMailDevices", "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKGuidDevice", typeof(Guid), "FKReportSchedule", typeof(Guid)) { }
            internal proc_ReportingService_GetScheduleAutoMailDevicesDataTable(DataTable table) : base(table) { }
            public proc_ReportingService_GetScheduleAutoMailDevicesRow Newproc_ReportingService_GetScheduleAutoMailDevicesRow() => (proc_ReportingService_GetScheduleAutoMailDevicesRow)NewRow();
            public void Addproc_ReportingService_GetScheduleAutoMailDevicesRow(proc_ReportingService_GetScheduleAutoMailDevicesRow row) => Rows.Add(row);
        }
        public partial class proc_ReportingService_GetScheduleAutoMailDevicesRow : DataRow {
            internal proc_ReportingService_GetScheduleAutoMailDevicesRow(DataRowBuilder rb) : base(rb) { }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public Guid FKGuidDevice { get => (Guid)this["FKGuidDevice"]; set => this["FKGuidDevice"] = value; }
            public Guid FKReportSchedule { get => (Guid)this["FKReportSchedule"]; set => this["FKReportSchedule"] = value; }
        }
        public partial class tblReport_StandardGuidDeviceDataTable : DSYourSite.DSYourSiteTable<tblReport_StandardGuidDeviceRow> {
            public tblReport_StandardGuidDeviceDataTable() : base("tblReport_StandardGuidDevice", "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKDevice", typeof(Guid), "FKDeviceType", typeof(int), "FKHighTimeInterval", typeof(int), "FKLowTimeInterval", typeof(int), "FKReportPeriodInterval", typeof(int), "IncludeDataForFri", typeof(bool), "IncludeDataForMon", typeof(bool), "IncludeDataForSat", typeof(bool), "IncludeDataForSun", typeof(bool), "IncludeDataForThu", typeof(bool), "IncludeDataForTue", typeof(bool), "IncludeDataForWed", typeof(bool), "OverMidnight", typeof(bool), "StartDate", typeof(DateTime)) { }
            internal tblReport_StandardGuidDeviceDataTable(DataTable table) : base(table) { }
            public tblReport_StandardGuidDeviceRow NewtblReport_StandardGuidDeviceRow() => (tblReport_StandardGuidDeviceRow)NewRow();
            public void AddtblReport_StandardGuidDeviceRow(tblReport_StandardGuidDeviceRow row) => Rows.Add(row);
        }
        public partial class tblReport_StandardGuidDeviceRow : DataRow {
            internal tblReport_StandardGuidDeviceRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKDevice { get => (Guid)this["FKDevice"]; set => this["FKDevice"] = value; }
            public int FKDeviceType { get => (int)this["FKDeviceType"]; set => this["FKDeviceType"] = value; }
            public int FKHighTimeInterval { get => (int)this["FKHighTimeInterval"]; set => this["FKHighTimeInterval"] = value; }
            public int FKLowTimeInterval { get => (int)this["FKLowTimeInterval"]; set => this["FKLowTimeInterval"] = value; }
            public int FKReportPeriodInterval { get => (int)this["FKReportPeriodInterval"]; set => this["FKReportPeriodInterval"] = value; }
            public bool IncludeDataForFri { get => (bool)this["IncludeDataForFri"]; set => this["IncludeDataForFri"] = value; }
            public bool IncludeDataForMon { get => (bool)this["IncludeDataForMon"]; set => this["IncludeDataForMon"] = value; }
            public bool IncludeDataForSat { get => (bool)this["IncludeDataForSat"]; set => this["IncludeDataForSat"] = value; }
            public bool IncludeDataForSun { get => (bool)this["IncludeDataForSun"]; set => this["IncludeDataForSun"] = value; }
            public bool IncludeDataForThu { get => (bool)this["IncludeDataForThu"]; set => this["IncludeDataForThu"] = value; }
            public bool IncludeDataForTue { get => (bool)this["IncludeDataForTue"]; set => this["IncludeDataForTue"] = value; }
            public bool IncludeDataForWed { get => (bool)this["IncludeDataForWed"]; set => this["IncludeDataForWed"] = value; }
            public bool OverMidnight { get => (bool)this["OverMidnight"]; set => this["OverMidnight"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblFlexibleReportsDataTable : DSYourSite.DSYourSiteTable<tblFlexibleReportsRow> {
            public tblFlexibleReportsDataTable() : base("tblFlexibleReports") { }
            internal tblFlexibleReportsDataTable(DataTable table) : base(table) { }
            public tblFlexibleReportsRow NewtblFlexibleReportsRow() => (tblFlexibleReportsRow)NewRow();
            public void AddtblFlexibleReportsRow(tblFlexibleReportsRow row) => Rows.Add(row);
        }
        public partial class tblFlexibleReportsRow : DataRow {
            internal tblFlexibleReportsRow(DataRowBuilder rb) : base(rb) { }
        }
        public partial class tblReport_SubmitFlexibleReportDataTable : DSYourSite.DSYourSiteTable<tblReport_SubmitFlexibleReportRow> {
            public tblReport_SubmitFlexibleReportDataTable() : base("tblReport_SubmitFlexibleReport", "EndDate", typeof(DateTime), "ExecuteString", typeof(string), "FKBaseReport", typeof(Guid), "FKFlexibleReport", typeof(Guid), "FullName", typeof(string), "MediaServerName", typeof(string), "Reporting", typeof(string), "StartDate", typeof(DateTime)) { }
            internal tblReport_SubmitFlexibleReportDataTable(DataTable table) : base(table) { }
            public tblReport_SubmitFlexibleReportRow NewtblReport_SubmitFlexibleReportRow() => (tblReport_SubmitFlexibleReportRow)NewRow();
            public void AddtblReport_SubmitFlexibleReportRow(tblReport_SubmitFlexibleReportRow row) => Rows.Add(row);
        }
        public partial class tblReport_SubmitFlexibleReportRow : DataRow {
            internal tblReport_SubmitFlexibleReportRow(DataRowBuilder rb) : base(rb) { }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public string ExecuteString { get => (string)this["ExecuteString"]; set => this["ExecuteString"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKFlexibleReport { get => (Guid)this["FKFlexibleReport"]; set => this["FKFlexibleReport"] = value; }
            public string FullName { get => (string)this["FullName"]; set => this["FullName"] = value; }
            public string MediaServerName { get => (string)this["MediaServerName"]; set => this["MediaServerName"] = value; }
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
        }
        public partial class tblReport_SubmitRDLReportDataTable : DSYourSite.DSYourSiteTable<tblReport_SubmitRDLReportRow> {
            public tblReport_SubmitRDLReportDataTable() : base("tblReport_SubmitRDLReport", "StartDate", typeof(DateTime), "EndDate", typeof(DateTime), "FKBaseReport", typeof(Guid), "FKRDLReport", typeof(Guid), "ReportParameters", typeof(string), "FullName", typeof(string), "Reporting", typeof(string), "MediaServerName", typeof(string), "ForecastOptions", typeof(string)) { }
            internal tblReport_SubmitRDLReportDataTable(DataTable table) : base(table) { }
            public tblReport_SubmitRDLReportRow NewtblReport_SubmitRDLReportRow() => (tblReport_SubmitRDLReportRow)NewRow();
            public void AddtblReport_SubmitRDLReportRow(tblReport_SubmitRDLReportRow row) => Rows.Add(row);
        }
        public partial class tblReport_SubmitRDLReportRow : DataRow {
            internal tblReport_SubmitRDLReportRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public Guid FKBaseReport { get => (Guid)this["FKBaseReport"]; set => this["FKBaseReport"] = value; }
            public Guid FKRDLReport { get => (Guid)this["FKRDLReport"]; set => this["FKRDLReport"] = value; }
            public string ReportParameters { get => (string)this["ReportParameters"]; set => this["ReportParameters"] = value; }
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
        public partial class ClientReportListDataTable : DSYourSite.DSYourSiteTable<ClientReportListRow> {
            public ClientReportListDataTable() : base("ClientReportList") { }
            internal ClientReportListDataTable(DataTable table) : base(table) { }
            public ClientReportListRow NewClientReportListRow() => (ClientReportListRow)NewRow();
            public void AddClientReportListRow(ClientReportListRow row) => Rows.Add(row);
        }
        public partial class ClientReportListRow : DataRow {
            internal ClientReportListRow(DataRowBuilder rb) : base(rb) { }
        }
    }
}
