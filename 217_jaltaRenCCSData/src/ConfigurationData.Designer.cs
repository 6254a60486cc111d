// The typed DataSet of the CCS configuration (employees, schedules, shift/break/job/time-off/overtime
// types and their relations, holidays, preferences, adherence parameters and states): the tables,
// columns, keys and relations its callers read and write.
namespace jaltaRen.CCS.Data
{
    using System;
    using System.Data;

    public partial class ConfigurationData : DataSet {
        public ConfigurationData() {
            this.DataSetName = "ConfigurationData";
            this.Tables.Add(new tblEmployeeDataTable());
            this.Tables.Add(new tblEmployeePayrollDataTable());
            this.Tables.Add(new tblEmployeeSchedulingProfileDataTable());
            this.Tables.Add(new tblEmployeeAvailabilityDataTable());
            this.Tables.Add(new tblEmployeeShiftTypeRelationDataTable());
            this.Tables.Add(new tblEmployeeSkillTypeRelationDataTable());
            this.Tables.Add(new tblEmployeeTimeOffTypeRelationDataTable());
            this.Tables.Add(new tblEmployeeOvertimeTypeRelationDataTable());
            this.Tables.Add(new tblScheduleDataTable());
            this.Tables.Add(new tblScheduleBusinessHoursDataTable());
            this.Tables.Add(new tblScheduleEmployeeRelationDataTable());
            this.Tables.Add(new tblScheduleShiftTypeRelationDataTable());
            this.Tables.Add(new tblShiftTypeDataTable());
            this.Tables.Add(new tblShiftTypeBreakTypeRelationDataTable());
            this.Tables.Add(new tblShiftTypeJobTypeRelationDataTable());
            this.Tables.Add(new tblShiftTypeAdherenceParameterRelationDataTable());
            this.Tables.Add(new tblBreakTypeDataTable());
            this.Tables.Add(new tblBreakTypeAdherenceParameterRelationDataTable());
            this.Tables.Add(new tblJobTypeDataTable());
            this.Tables.Add(new tblJobTypeAdherenceParameterRelationDataTable());
            this.Tables.Add(new tblJobTypeSkillTypeRelationDataTable());
            this.Tables.Add(new tblSkillTypeDataTable());
            this.Tables.Add(new tblTimeOffTypeDataTable());
            this.Tables.Add(new tblTimeOffOverrideDataTable());
            this.Tables.Add(new tblOvertimeTypeDataTable());
            this.Tables.Add(new tblHolidayDataTable());
            this.Tables.Add(new tblPreferenceDataTable());
            this.Tables.Add(new tblReasonCodeDataTable());
            this.Tables.Add(new tblSupervisorDataTable());
            this.Tables.Add(new tblAdherenceParameterDataTable());
            this.Tables.Add(new tblAdherenceParameterStateGroupRelationDataTable());
            this.Tables.Add(new tblStateGroupDataTable());
            this.Tables.Add(new tblAdherenceStateDataTable());
            this.Relations.Add(new DataRelation("tblSchedule_tblScheduleShiftTypeRelation", this.Tables["tblSchedule"].Columns["ScheduleID"], this.Tables["tblScheduleShiftTypeRelation"].Columns["ScheduleID"], false));
            this.Relations.Add(new DataRelation("tblShiftType_tblScheduleShiftTypeRelation", this.Tables["tblShiftType"].Columns["ShiftTypeID"], this.Tables["tblScheduleShiftTypeRelation"].Columns["ShiftTypeID"], false));
            this.Relations.Add(new DataRelation("tblShiftType_tblShiftTypeBreakTypeRelation", this.Tables["tblShiftType"].Columns["ShiftTypeID"], this.Tables["tblShiftTypeBreakTypeRelation"].Columns["ShiftTypeID"], false));
            this.Relations.Add(new DataRelation("tblBreakType_tblShiftTypeBreakTypeRelation", this.Tables["tblBreakType"].Columns["BreakTypeID"], this.Tables["tblShiftTypeBreakTypeRelation"].Columns["BreakTypeID"], false));
            this.Relations.Add(new DataRelation("tblShiftType_tblShiftTypeJobTypeRelation", this.Tables["tblShiftType"].Columns["ShiftTypeID"], this.Tables["tblShiftTypeJobTypeRelation"].Columns["ShiftTypeID"], false));
            this.Relations.Add(new DataRelation("tblJobType_tblShiftTypeJobTypeRelation", this.Tables["tblJobType"].Columns["JobTypeID"], this.Tables["tblShiftTypeJobTypeRelation"].Columns["JobTypeID"], false));
            this.Relations.Add(new DataRelation("tblShiftType_tblShiftTypeAdherenceParameterRelation", this.Tables["tblShiftType"].Columns["ShiftTypeID"], this.Tables["tblShiftTypeAdherenceParameterRelation"].Columns["ShiftTypeID"], false));
            this.Relations.Add(new DataRelation("tblBreakType_tblBreakTypeAdherenceParameterRelation", this.Tables["tblBreakType"].Columns["BreakTypeID"], this.Tables["tblBreakTypeAdherenceParameterRelation"].Columns["BreakTypeID"], false));
            this.Relations.Add(new DataRelation("tblJobType_tblJobTypeAdherenceParameterRelation", this.Tables["tblJobType"].Columns["JobTypeID"], this.Tables["tblJobTypeAdherenceParameterRelation"].Columns["JobTypeID"], false));
            this.Relations.Add(new DataRelation("tblAdherenceParameter_tblShiftTypeAdherenceParameterRelation", this.Tables["tblAdherenceParameter"].Columns["AdherenceParameterID"], this.Tables["tblShiftTypeAdherenceParameterRelation"].Columns["AdherenceParameterID"], false));
            this.Relations.Add(new DataRelation("tblAdherenceParameter_tblBreakTypeAdherenceParameterRelation", this.Tables["tblAdherenceParameter"].Columns["AdherenceParameterID"], this.Tables["tblBreakTypeAdherenceParameterRelation"].Columns["AdherenceParameterID"], false));
            this.Relations.Add(new DataRelation("tblAdherenceParameter_tblJobTypeAdherenceParameterRelation", this.Tables["tblAdherenceParameter"].Columns["AdherenceParameterID"], this.Tables["tblJobTypeAdherenceParameterRelation"].Columns["AdherenceParameterID"], false));
            this.Relations.Add(new DataRelation("tblAdherenceParameter_tblAdherenceParameterStateGroupRelation", this.Tables["tblAdherenceParameter"].Columns["AdherenceParameterID"], this.Tables["tblAdherenceParameterStateGroupRelation"].Columns["AdherenceParameterID"], false));
            this.Relations.Add(new DataRelation("tblAdherenceParameter_tblAdherenceState", this.Tables["tblAdherenceParameter"].Columns["AdherenceParameterID"], this.Tables["tblAdherenceState"].Columns["AdherenceParameterID"], false));
            this.Relations.Add(new DataRelation("tblStateGroup_tblAdherenceParameterStateGroupRelation", this.Tables["tblStateGroup"].Columns["StateGroupID"], this.Tables["tblAdherenceParameterStateGroupRelation"].Columns["StateGroupID"], false));
            this.Relations.Add(new DataRelation("tblStateGroup_tblAdherenceState", this.Tables["tblStateGroup"].Columns["StateGroupID"], this.Tables["tblAdherenceState"].Columns["StateGroupID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblEmployeeSchedulingProfile", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblEmployeeSchedulingProfile"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblSchedule_tblScheduleBusinessHours", this.Tables["tblSchedule"].Columns["ScheduleID"], this.Tables["tblScheduleBusinessHours"].Columns["ScheduleID"], false));
            this.Relations.Add(new DataRelation("tblSchedule_tblScheduleEmployeeRelation", this.Tables["tblSchedule"].Columns["ScheduleID"], this.Tables["tblScheduleEmployeeRelation"].Columns["ScheduleID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblScheduleEmployeeRelation", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblScheduleEmployeeRelation"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblEmployeeShiftTypeRelation", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblEmployeeShiftTypeRelation"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblShiftType_tblEmployeeShiftTypeRelation", this.Tables["tblShiftType"].Columns["ShiftTypeID"], this.Tables["tblEmployeeShiftTypeRelation"].Columns["ShiftTypeID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblEmployeeSkillTypeRelation", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblEmployeeSkillTypeRelation"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblSkillType_tblEmployeeSkillTypeRelation", this.Tables["tblSkillType"].Columns["SkillTypeID"], this.Tables["tblEmployeeSkillTypeRelation"].Columns["SkillTypeID"], false));
            this.Relations.Add(new DataRelation("tblJobType_tblJobTypeSkillTypeRelation", this.Tables["tblJobType"].Columns["JobTypeID"], this.Tables["tblJobTypeSkillTypeRelation"].Columns["JobTypeID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblEmployeeAvailability", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblEmployeeAvailability"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblEmployee_tblEmployeeTimeOffTypeRelation", this.Tables["tblEmployee"].Columns["EmployeeID"], this.Tables["tblEmployeeTimeOffTypeRelation"].Columns["EmployeeID"], false));
            this.Relations.Add(new DataRelation("tblTimeOffType_tblEmployeeTimeOffTypeRelation", this.Tables["tblTimeOffType"].Columns["TimeOffTypeID"], this.Tables["tblEmployeeTimeOffTypeRelation"].Columns["TimeOffTypeID"], false));
            this.Relations.Add(new DataRelation("tblOvertimeType_tblEmployeeOvertimeTypeRelation", this.Tables["tblOvertimeType"].Columns["OvertimeTypeID"], this.Tables["tblEmployeeOvertimeTypeRelation"].Columns["OvertimeTypeID"], false));
        }
        public tblEmployeeDataTable tblEmployee => (tblEmployeeDataTable)this.Tables["tblEmployee"];
        public tblEmployeePayrollDataTable tblEmployeePayroll => (tblEmployeePayrollDataTable)this.Tables["tblEmployeePayroll"];
        public tblEmployeeSchedulingProfileDataTable tblEmployeeSchedulingProfile => (tblEmployeeSchedulingProfileDataTable)this.Tables["tblEmployeeSchedulingProfile"];
        public tblEmployeeAvailabilityDataTable tblEmployeeAvailability => (tblEmployeeAvailabilityDataTable)this.Tables["tblEmployeeAvailability"];
        public tblEmployeeShiftTypeRelationDataTable tblEmployeeShiftTypeRelation => (tblEmployeeShiftTypeRelationDataTable)this.Tables["tblEmployeeShiftTypeRelation"];
        public tblEmployeeSkillTypeRelationDataTable tblEmployeeSkillTypeRelation => (tblEmployeeSkillTypeRelationDataTable)this.Tables["tblEmployeeSkillTypeRelation"];
        public tblEmployeeTimeOffTypeRelationDataTable tblEmployeeTimeOffTypeRelation => (tblEmployeeTimeOffTypeRelationDataTable)this.Tables["tblEmployeeTimeOffTypeRelation"];
        public tblEmployeeOvertimeTypeRelationDataTable tblEmployeeOvertimeTypeRelation => (tblEmployeeOvertimeTypeRelationDataTable)this.Tables["tblEmployeeOvertimeTypeRelation"];
        public tblScheduleDataTable tblSchedule => (tblScheduleDataTable)this.Tables["tblSchedule"];
        public tblScheduleBusinessHoursDataTable tblScheduleBusinessHours => (tblScheduleBusinessHoursDataTable)this.Tables["tblScheduleBusinessHours"];
        public tblScheduleEmployeeRelationDataTable tblScheduleEmployeeRelation => (tblScheduleEmployeeRelationDataTable)this.Tables["tblScheduleEmployeeRelation"];
        public tblScheduleShiftTypeRelationDataTable tblScheduleShiftTypeRelation => (tblScheduleShiftTypeRelationDataTable)this.Tables["tblScheduleShiftTypeRelation"];
        public tblShiftTypeDataTable tblShiftType => (tblShiftTypeDataTable)this.Tables["tblShiftType"];
        public tblShiftTypeBreakTypeRelationDataTable tblShiftTypeBreakTypeRelation => (tblShiftTypeBreakTypeRelationDataTable)this.Tables["tblShiftTypeBreakTypeRelation"];
        public tblShiftTypeJobTypeRelationDataTable tblShiftTypeJobTypeRelation => (tblShiftTypeJobTypeRelationDataTable)this.Tables["tblShiftTypeJobTypeRelation"];
        public tblShiftTypeAdherenceParameterRelationDataTable tblShiftTypeAdherenceParameterRelation => (tblShiftTypeAdherenceParameterRelationDataTable)this.Tables["tblShiftTypeAdherenceParameterRelation"];
        public tblBreakTypeDataTable tblBreakType => (tblBreakTypeDataTable)this.Tables["tblBreakType"];
        public tblBreakTypeAdherenceParameterRelationDataTable tblBreakTypeAdherenceParameterRelation => (tblBreakTypeAdherenceParameterRelationDataTable)this.Tables["tblBreakTypeAdherenceParameterRelation"];
        public tblJobTypeDataTable tblJobType => (tblJobTypeDataTable)this.Tables["tblJobType"];
        public tblJobTypeAdherenceParameterRelationDataTable tblJobTypeAdherenceParameterRelation => (tblJobTypeAdherenceParameterRelationDataTable)this.Tables["tblJobTypeAdherenceParameterRelation"];
        public tblJobTypeSkillTypeRelationDataTable tblJobTypeSkillTypeRelation => (tblJobTypeSkillTypeRelationDataTable)this.Tables["tblJobTypeSkillTypeRelation"];
        public tblSkillTypeDataTable tblSkillType => (tblSkillTypeDataTable)this.Tables["tblSkillType"];
        public tblTimeOffTypeDataTable tblTimeOffType => (tblTimeOffTypeDataTable)this.Tables["tblTimeOffType"];
        public tblTimeOffOverrideDataTable tblTimeOffOverride => (tblTimeOffOverrideDataTable)this.Tables["tblTimeOffOverride"];
        public tblOvertimeTypeDataTable tblOvertimeType => (tblOvertimeTypeDataTable)this.Tables["tblOvertimeType"];
        public tblHolidayDataTable tblHoliday => (tblHolidayDataTable)this.Tables["tblHoliday"];
        public tblPreferenceDataTable tblPreference => (tblPreferenceDataTable)this.Tables["tblPreference"];
        public tblReasonCodeDataTable tblReasonCode => (tblReasonCodeDataTable)this.Tables["tblReasonCode"];
        public tblSupervisorDataTable tblSupervisor => (tblSupervisorDataTable)this.Tables["tblSupervisor"];
        public tblAdherenceParameterDataTable tblAdherenceParameter => (tblAdherenceParameterDataTable)this.Tables["tblAdherenceParameter"];
        public tblAdherenceParameterStateGroupRelationDataTable tblAdherenceParameterStateGroupRelation => (tblAdherenceParameterStateGroupRelationDataTable)this.Tables["tblAdherenceParameterStateGroupRelation"];
        public tblStateGroupDataTable tblStateGroup => (tblStateGroupDataTable)this.Tables["tblStateGroup"];
        public tblAdherenceStateDataTable tblAdherenceState => (tblAdherenceStateDataTable)this.Tables["tblAdherenceState"];
        internal void InitVars() { }
        public partial class tblEmployeeDataTable : CCSDataTable<tblEmployeeRow> {
            public tblEmployeeDataTable() : base("tblEmployee", "EmployeeID", "EmployeeID", typeof(Guid), "Pkey", typeof(Guid), "FullName", typeof(string), "Reporting", typeof(string), "IsRealEmployee", typeof(bool), "SupervisorID", typeof(Guid)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn PkeyColumn => this.Columns["Pkey"];
            public DataColumn FullNameColumn => this.Columns["FullName"];
            public DataColumn ReportingColumn => this.Columns["Reporting"];
            public DataColumn IsRealEmployeeColumn => this.Columns["IsRealEmployee"];
            public DataColumn SupervisorIDColumn => this.Columns["SupervisorID"];
            public tblEmployeeRow NewtblEmployeeRow() => (tblEmployeeRow)this.NewRow();
            public void AddtblEmployeeRow(tblEmployeeRow row) => this.Rows.Add(row);
            public tblEmployeeRow AddtblEmployeeRow(Guid EmployeeID, Guid Pkey, string FullName, string Reporting, bool IsRealEmployee, Guid SupervisorID) { var row = NewtblEmployeeRow(); row.ItemArray = new object[] { EmployeeID, Pkey, FullName, Reporting, IsRealEmployee, SupervisorID }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeRow(tblEmployeeRow row) => this.Rows.Remove(row);
            public tblEmployeeRow FindByEmployeeID(Guid EmployeeID) => (tblEmployeeRow)this.Rows.Find(new object[] { EmployeeID });
            public event tblEmployeeRowChangeEventHandler tblEmployeeRowChanged;
            public event tblEmployeeRowChangeEventHandler tblEmployeeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeRowChanged?.Invoke(this, new tblEmployeeRowChangeEvent((tblEmployeeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeRowDeleted?.Invoke(this, new tblEmployeeRowChangeEvent((tblEmployeeRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeRow : DataRow {
            internal tblEmployeeRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => this.IsNull("Pkey");
            public void SetPkeyNull() => this["Pkey"] = DBNull.Value;
            public string FullName { get => (string)this["FullName"]; set => this["FullName"] = value; }
            public bool IsFullNameNull() => this.IsNull("FullName");
            public void SetFullNameNull() => this["FullName"] = DBNull.Value;
            public string Reporting { get => (string)this["Reporting"]; set => this["Reporting"] = value; }
            public bool IsReportingNull() => this.IsNull("Reporting");
            public void SetReportingNull() => this["Reporting"] = DBNull.Value;
            public bool IsRealEmployee { get => (bool)this["IsRealEmployee"]; set => this["IsRealEmployee"] = value; }
            public bool IsIsRealEmployeeNull() => this.IsNull("IsRealEmployee");
            public void SetIsRealEmployeeNull() => this["IsRealEmployee"] = DBNull.Value;
            public Guid SupervisorID { get => (Guid)this["SupervisorID"]; set => this["SupervisorID"] = value; }
            public bool IsSupervisorIDNull() => this.IsNull("SupervisorID");
            public void SetSupervisorIDNull() => this["SupervisorID"] = DBNull.Value;
            public tblEmployeeSchedulingProfileRow[] GettblEmployeeSchedulingProfileRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblEmployeeSchedulingProfile"), r => (tblEmployeeSchedulingProfileRow)r);
            public tblScheduleEmployeeRelationRow[] GettblScheduleEmployeeRelationRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblScheduleEmployeeRelation"), r => (tblScheduleEmployeeRelationRow)r);
            public tblEmployeeShiftTypeRelationRow[] GettblEmployeeShiftTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblEmployeeShiftTypeRelation"), r => (tblEmployeeShiftTypeRelationRow)r);
            public tblEmployeeAvailabilityRow[] GettblEmployeeAvailabilityRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblEmployeeAvailability"), r => (tblEmployeeAvailabilityRow)r);
            public tblEmployeeTimeOffTypeRelationRow[] GettblEmployeeTimeOffTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblEmployeeTimeOffTypeRelation"), r => (tblEmployeeTimeOffTypeRelationRow)r);
            public tblEmployeeSkillTypeRelationRow[] GettblEmployeeSkillTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblEmployee_tblEmployeeSkillTypeRelation"), r => (tblEmployeeSkillTypeRelationRow)r);
        }
        public class tblEmployeeRowChangeEvent : EventArgs {
            public tblEmployeeRowChangeEvent(tblEmployeeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeRowChangeEventHandler(object sender, tblEmployeeRowChangeEvent e);
        public partial class tblEmployeePayrollDataTable : CCSDataTable<tblEmployeePayrollRow> {
            public tblEmployeePayrollDataTable() : base("tblEmployeePayroll", "EmployeeID", "EmployeeID", typeof(Guid), "HourlySalary", typeof(double), "IsFullTime", typeof(bool)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn HourlySalaryColumn => this.Columns["HourlySalary"];
            public DataColumn IsFullTimeColumn => this.Columns["IsFullTime"];
            public tblEmployeePayrollRow NewtblEmployeePayrollRow() => (tblEmployeePayrollRow)this.NewRow();
            public void AddtblEmployeePayrollRow(tblEmployeePayrollRow row) => this.Rows.Add(row);
            public tblEmployeePayrollRow AddtblEmployeePayrollRow(Guid EmployeeID, double HourlySalary, bool IsFullTime) { var row = NewtblEmployeePayrollRow(); row.ItemArray = new object[] { EmployeeID, HourlySalary, IsFullTime }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeePayrollRow(tblEmployeePayrollRow row) => this.Rows.Remove(row);
            public tblEmployeePayrollRow FindByEmployeeID(Guid EmployeeID) => (tblEmployeePayrollRow)this.Rows.Find(new object[] { EmployeeID });
            public event tblEmployeePayrollRowChangeEventHandler tblEmployeePayrollRowChanged;
            public event tblEmployeePayrollRowChangeEventHandler tblEmployeePayrollRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeePayrollRowChanged?.Invoke(this, new tblEmployeePayrollRowChangeEvent((tblEmployeePayrollRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeePayrollRowDeleted?.Invoke(this, new tblEmployeePayrollRowChangeEvent((tblEmployeePayrollRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeePayrollRow : DataRow {
            internal tblEmployeePayrollRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public double HourlySalary { get => (double)this["HourlySalary"]; set => this["HourlySalary"] = value; }
            public bool IsHourlySalaryNull() => this.IsNull("HourlySalary");
            public void SetHourlySalaryNull() => this["HourlySalary"] = DBNull.Value;
            public bool IsFullTime { get => (bool)this["IsFullTime"]; set => this["IsFullTime"] = value; }
            public bool IsIsFullTimeNull() => this.IsNull("IsFullTime");
            public void SetIsFullTimeNull() => this["IsFullTime"] = DBNull.Value;
        }
        public class tblEmployeePayrollRowChangeEvent : EventArgs {
            public tblEmployeePayrollRowChangeEvent(tblEmployeePayrollRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeePayrollRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeePayrollRowChangeEventHandler(object sender, tblEmployeePayrollRowChangeEvent e);
        public partial class tblEmployeeSchedulingProfileDataTable : CCSDataTable<tblEmployeeSchedulingProfileRow> {
            public tblEmployeeSchedulingProfileDataTable() : base("tblEmployeeSchedulingProfile", "EmployeeID", "EmployeeID", typeof(Guid), "HiredDate", typeof(DateTime), "FixedCarryOverDate", typeof(DateTime), "IsFixedCarryOverDate", typeof(bool), "MinimumDailyWorkTime", typeof(TimeSpan), "MaximumDailyWorkTime", typeof(TimeSpan), "MinimumWeeklyWorkTime", typeof(TimeSpan), "MaximumWeeklyWorkTime", typeof(TimeSpan), "MinimumMonthlyWorkTime", typeof(TimeSpan), "MaximumMonthlyWorkTime", typeof(TimeSpan), "MinimumTimeBetweenShifts", typeof(TimeSpan), "SchedulingPriorityNumber", typeof(int), "MinimumYearlyWorkTime", typeof(TimeSpan), "MaximumYearlyWorkTime", typeof(TimeSpan)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn HiredDateColumn => this.Columns["HiredDate"];
            public DataColumn FixedCarryOverDateColumn => this.Columns["FixedCarryOverDate"];
            public DataColumn IsFixedCarryOverDateColumn => this.Columns["IsFixedCarryOverDate"];
            public DataColumn MinimumDailyWorkTimeColumn => this.Columns["MinimumDailyWorkTime"];
            public DataColumn MaximumDailyWorkTimeColumn => this.Columns["MaximumDailyWorkTime"];
            public DataColumn MinimumWeeklyWorkTimeColumn => this.Columns["MinimumWeeklyWorkTime"];
            public DataColumn MaximumWeeklyWorkTimeColumn => this.Columns["MaximumWeeklyWorkTime"];
            public DataColumn MinimumMonthlyWorkTimeColumn => this.Columns["MinimumMonthlyWorkTime"];
            public DataColumn MaximumMonthlyWorkTimeColumn => this.Columns["MaximumMonthlyWorkTime"];
            public DataColumn MinimumTimeBetweenShiftsColumn => this.Columns["MinimumTimeBetweenShifts"];
            public DataColumn SchedulingPriorityNumberColumn => this.Columns["SchedulingPriorityNumber"];
            public tblEmployeeSchedulingProfileRow NewtblEmployeeSchedulingProfileRow() => (tblEmployeeSchedulingProfileRow)this.NewRow();
            public void AddtblEmployeeSchedulingProfileRow(tblEmployeeSchedulingProfileRow row) => this.Rows.Add(row);
            public tblEmployeeSchedulingProfileRow AddtblEmployeeSchedulingProfileRow(tblEmployeeRow parentEmployeeID, DateTime HiredDate, DateTime FixedCarryOverDate, bool IsFixedCarryOverDate, TimeSpan MinimumDailyWorkTime, TimeSpan MaximumDailyWorkTime, TimeSpan MinimumWeeklyWorkTime, TimeSpan MaximumWeeklyWorkTime, TimeSpan MinimumMonthlyWorkTime, TimeSpan MaximumMonthlyWorkTime, TimeSpan MinimumTimeBetweenShifts, int SchedulingPriorityNumber) { var row = NewtblEmployeeSchedulingProfileRow(); row.ItemArray = new object[] { parentEmployeeID == null ? (object)DBNull.Value : parentEmployeeID["EmployeeID"], HiredDate, FixedCarryOverDate, IsFixedCarryOverDate, MinimumDailyWorkTime, MaximumDailyWorkTime, MinimumWeeklyWorkTime, MaximumWeeklyWorkTime, MinimumMonthlyWorkTime, MaximumMonthlyWorkTime, MinimumTimeBetweenShifts, SchedulingPriorityNumber }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeSchedulingProfileRow(tblEmployeeSchedulingProfileRow row) => this.Rows.Remove(row);
            public tblEmployeeSchedulingProfileRow FindByEmployeeID(Guid EmployeeID) => (tblEmployeeSchedulingProfileRow)this.Rows.Find(new object[] { EmployeeID });
            public event tblEmployeeSchedulingProfileRowChangeEventHandler tblEmployeeSchedulingProfileRowChanged;
            public event tblEmployeeSchedulingProfileRowChangeEventHandler tblEmployeeSchedulingProfileRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeSchedulingProfileRowChanged?.Invoke(this, new tblEmployeeSchedulingProfileRowChangeEvent((tblEmployeeSchedulingProfileRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeSchedulingProfileRowDeleted?.Invoke(this, new tblEmployeeSchedulingProfileRowChangeEvent((tblEmployeeSchedulingProfileRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeSchedulingProfileRow : DataRow {
            internal tblEmployeeSchedulingProfileRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public DateTime HiredDate { get => (DateTime)this["HiredDate"]; set => this["HiredDate"] = value; }
            public bool IsHiredDateNull() => this.IsNull("HiredDate");
            public void SetHiredDateNull() => this["HiredDate"] = DBNull.Value;
            public DateTime FixedCarryOverDate { get => (DateTime)this["FixedCarryOverDate"]; set => this["FixedCarryOverDate"] = value; }
            public bool IsFixedCarryOverDateNull() => this.IsNull("FixedCarryOverDate");
            public void SetFixedCarryOverDateNull() => this["FixedCarryOverDate"] = DBNull.Value;
            public bool IsFixedCarryOverDate { get => (bool)this["IsFixedCarryOverDate"]; set => this["IsFixedCarryOverDate"] = value; }
            public bool IsIsFixedCarryOverDateNull() => this.IsNull("IsFixedCarryOverDate");
            public void SetIsFixedCarryOverDateNull() => this["IsFixedCarryOverDate"] = DBNull.Value;
            public TimeSpan MinimumDailyWorkTime { get => (TimeSpan)this["MinimumDailyWorkTime"]; set => this["MinimumDailyWorkTime"] = value; }
            public bool IsMinimumDailyWorkTimeNull() => this.IsNull("MinimumDailyWorkTime");
            public void SetMinimumDailyWorkTimeNull() => this["MinimumDailyWorkTime"] = DBNull.Value;
            public TimeSpan MaximumDailyWorkTime { get => (TimeSpan)this["MaximumDailyWorkTime"]; set => this["MaximumDailyWorkTime"] = value; }
            public bool IsMaximumDailyWorkTimeNull() => this.IsNull("MaximumDailyWorkTime");
            public void SetMaximumDailyWorkTimeNull() => this["MaximumDailyWorkTime"] = DBNull.Value;
            public TimeSpan MinimumWeeklyWorkTime { get => (TimeSpan)this["MinimumWeeklyWorkTime"]; set => this["MinimumWeeklyWorkTime"] = value; }
            public bool IsMinimumWeeklyWorkTimeNull() => this.IsNull("MinimumWeeklyWorkTime");
            public void SetMinimumWeeklyWorkTimeNull() => this["MinimumWeeklyWorkTime"] = DBNull.Value;
            public TimeSpan MaximumWeeklyWorkTime { get => (TimeSpan)this["MaximumWeeklyWorkTime"]; set => this["MaximumWeeklyWorkTime"] = value; }
            public bool IsMaximumWeeklyWorkTimeNull() => this.IsNull("MaximumWeeklyWorkTime");
            public void SetMaximumWeeklyWorkTimeNull() => this["MaximumWeeklyWorkTime"] = DBNull.Value;
            public TimeSpan MinimumMonthlyWorkTime { get => (TimeSpan)this["MinimumMonthlyWorkTime"]; set => this["MinimumMonthlyWorkTime"] = value; }
            public bool IsMinimumMonthlyWorkTimeNull() => this.IsNull("MinimumMonthlyWorkTime");
            public void SetMinimumMonthlyWorkTimeNull() => this["MinimumMonthlyWorkTime"] = DBNull.Value;
            public TimeSpan MaximumMonthlyWorkTime { get => (TimeSpan)this["MaximumMonthlyWorkTime"]; set => this["MaximumMonthlyWorkTime"] = value; }
            public bool IsMaximumMonthlyWorkTimeNull() => this.IsNull("MaximumMonthlyWorkTime");
            public void SetMaximumMonthlyWorkTimeNull() => this["MaximumMonthlyWorkTime"] = DBNull.Value;
            public TimeSpan MinimumYearlyWorkTime { get => (TimeSpan)this["MinimumYearlyWorkTime"]; set => this["MinimumYearlyWorkTime"] = value; }
            public bool IsMinimumYearlyWorkTimeNull() => this.IsNull("MinimumYearlyWorkTime");
            public TimeSpan MaximumYearlyWorkTime { get => (TimeSpan)this["MaximumYearlyWorkTime"]; set => this["MaximumYearlyWorkTime"] = value; }
            public bool IsMaximumYearlyWorkTimeNull() => this.IsNull("MaximumYearlyWorkTime");
            public TimeSpan MinimumTimeBetweenShifts { get => (TimeSpan)this["MinimumTimeBetweenShifts"]; set => this["MinimumTimeBetweenShifts"] = value; }
            public bool IsMinimumTimeBetweenShiftsNull() => this.IsNull("MinimumTimeBetweenShifts");
            public void SetMinimumTimeBetweenShiftsNull() => this["MinimumTimeBetweenShifts"] = DBNull.Value;
            public int SchedulingPriorityNumber { get => (int)this["SchedulingPriorityNumber"]; set => this["SchedulingPriorityNumber"] = value; }
            public bool IsSchedulingPriorityNumberNull() => this.IsNull("SchedulingPriorityNumber");
            public void SetSchedulingPriorityNumberNull() => this["SchedulingPriorityNumber"] = DBNull.Value;
            public tblEmployeeRow tblEmployeeRow { get => (tblEmployeeRow)this.GetParentRow("tblEmployee_tblEmployeeSchedulingProfile"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblEmployee_tblEmployeeSchedulingProfile"]); }
        }
        public class tblEmployeeSchedulingProfileRowChangeEvent : EventArgs {
            public tblEmployeeSchedulingProfileRowChangeEvent(tblEmployeeSchedulingProfileRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeSchedulingProfileRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeSchedulingProfileRowChangeEventHandler(object sender, tblEmployeeSchedulingProfileRowChangeEvent e);
        public partial class tblEmployeeAvailabilityDataTable : CCSDataTable<tblEmployeeAvailabilityRow> {
            public tblEmployeeAvailabilityDataTable() : base("tblEmployeeAvailability", "EmployeeID DayOfWeek StartOffset", "EmployeeID", typeof(Guid), "DayOfWeek", typeof(int), "StartOffset", typeof(TimeSpan), "EndOffSet", typeof(TimeSpan), "StartTimeOfDay", typeof(TimeSpan), "EndTimeOfDay", typeof(TimeSpan)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn DayOfWeekColumn => this.Columns["DayOfWeek"];
            public DataColumn StartOffsetColumn => this.Columns["StartOffset"];
            public DataColumn EndOffSetColumn => this.Columns["EndOffSet"];
            public DataColumn StartTimeOfDayColumn => this.Columns["StartTimeOfDay"];
            public DataColumn EndTimeOfDayColumn => this.Columns["EndTimeOfDay"];
            public tblEmployeeAvailabilityRow NewtblEmployeeAvailabilityRow() => (tblEmployeeAvailabilityRow)this.NewRow();
            public void AddtblEmployeeAvailabilityRow(tblEmployeeAvailabilityRow row) => this.Rows.Add(row);
            public tblEmployeeAvailabilityRow AddtblEmployeeAvailabilityRow(Guid EmployeeID, int DayOfWeek, TimeSpan StartOffset, TimeSpan EndOffSet, TimeSpan StartTimeOfDay, TimeSpan EndTimeOfDay) { var row = NewtblEmployeeAvailabilityRow(); row.ItemArray = new object[] { EmployeeID, DayOfWeek, StartOffset, EndOffSet, StartTimeOfDay, EndTimeOfDay }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeAvailabilityRow(tblEmployeeAvailabilityRow row) => this.Rows.Remove(row);
            public tblEmployeeAvailabilityRow FindByEmployeeIDDayOfWeekStartOffset(Guid EmployeeID, int DayOfWeek, TimeSpan StartOffset) => (tblEmployeeAvailabilityRow)this.Rows.Find(new object[] { EmployeeID, DayOfWeek, StartOffset });
            public event tblEmployeeAvailabilityRowChangeEventHandler tblEmployeeAvailabilityRowChanged;
            public event tblEmployeeAvailabilityRowChangeEventHandler tblEmployeeAvailabilityRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeAvailabilityRowChanged?.Invoke(this, new tblEmployeeAvailabilityRowChangeEvent((tblEmployeeAvailabilityRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeAvailabilityRowDeleted?.Invoke(this, new tblEmployeeAvailabilityRowChangeEvent((tblEmployeeAvailabilityRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeAvailabilityRow : DataRow {
            internal tblEmployeeAvailabilityRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public int DayOfWeek { get => (int)this["DayOfWeek"]; set => this["DayOfWeek"] = value; }
            public TimeSpan StartOffset { get => (TimeSpan)this["StartOffset"]; set => this["StartOffset"] = value; }
            public TimeSpan EndOffSet { get => (TimeSpan)this["EndOffSet"]; set => this["EndOffSet"] = value; }
            public bool IsEndOffSetNull() => this.IsNull("EndOffSet");
            public void SetEndOffSetNull() => this["EndOffSet"] = DBNull.Value;
            public TimeSpan StartTimeOfDay { get => (TimeSpan)this["StartTimeOfDay"]; set => this["StartTimeOfDay"] = value; }
            public TimeSpan EndTimeOfDay { get => (TimeSpan)this["EndTimeOfDay"]; set => this["EndTimeOfDay"] = value; }
        }
        public class tblEmployeeAvailabilityRowChangeEvent : EventArgs {
            public tblEmployeeAvailabilityRowChangeEvent(tblEmployeeAvailabilityRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeAvailabilityRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeAvailabilityRowChangeEventHandler(object sender, tblEmployeeAvailabilityRowChangeEvent e);
        public partial class tblEmployeeShiftTypeRelationDataTable : CCSDataTable<tblEmployeeShiftTypeRelationRow> {
            public tblEmployeeShiftTypeRelationDataTable() : base("tblEmployeeShiftTypeRelation", "EmployeeID ShiftTypeID DayOfWeek", "EmployeeID", typeof(Guid), "ShiftTypeID", typeof(Guid), "DayOfWeek", typeof(byte), "ScheduleID", typeof(Guid), "StartOffset", typeof(TimeSpan), "EndOffSet", typeof(TimeSpan)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn DayOfWeekColumn => this.Columns["DayOfWeek"];
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn StartOffsetColumn => this.Columns["StartOffset"];
            public DataColumn EndOffSetColumn => this.Columns["EndOffSet"];
            public tblEmployeeShiftTypeRelationRow NewtblEmployeeShiftTypeRelationRow() => (tblEmployeeShiftTypeRelationRow)this.NewRow();
            public void AddtblEmployeeShiftTypeRelationRow(tblEmployeeShiftTypeRelationRow row) => this.Rows.Add(row);
            public tblEmployeeShiftTypeRelationRow AddtblEmployeeShiftTypeRelationRow(tblEmployeeRow parentEmployeeID, tblShiftTypeRow parentShiftTypeID, byte DayOfWeek) { var row = NewtblEmployeeShiftTypeRelationRow(); row.ItemArray = new object[] { parentEmployeeID == null ? (object)DBNull.Value : parentEmployeeID["EmployeeID"], parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"], DayOfWeek }; this.Rows.Add(row); return row; }
            public tblEmployeeShiftTypeRelationRow AddtblEmployeeShiftTypeRelationRow(tblEmployeeRow parentEmployeeID, tblShiftTypeRow parentShiftTypeID, byte DayOfWeek, Guid ScheduleID, TimeSpan StartOffset, TimeSpan EndOffSet) { var row = NewtblEmployeeShiftTypeRelationRow(); row.ItemArray = new object[] { parentEmployeeID == null ? (object)DBNull.Value : parentEmployeeID["EmployeeID"], parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"], DayOfWeek, ScheduleID, StartOffset, EndOffSet }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeShiftTypeRelationRow(tblEmployeeShiftTypeRelationRow row) => this.Rows.Remove(row);
            public tblEmployeeShiftTypeRelationRow FindByEmployeeIDShiftTypeIDDayOfWeek(Guid EmployeeID, Guid ShiftTypeID, byte DayOfWeek) => (tblEmployeeShiftTypeRelationRow)this.Rows.Find(new object[] { EmployeeID, ShiftTypeID, DayOfWeek });
            public event tblEmployeeShiftTypeRelationRowChangeEventHandler tblEmployeeShiftTypeRelationRowChanged;
            public event tblEmployeeShiftTypeRelationRowChangeEventHandler tblEmployeeShiftTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeShiftTypeRelationRowChanged?.Invoke(this, new tblEmployeeShiftTypeRelationRowChangeEvent((tblEmployeeShiftTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeShiftTypeRelationRowDeleted?.Invoke(this, new tblEmployeeShiftTypeRelationRowChangeEvent((tblEmployeeShiftTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeShiftTypeRelationRow : DataRow {
            internal tblEmployeeShiftTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public byte DayOfWeek { get => (byte)this["DayOfWeek"]; set => this["DayOfWeek"] = value; }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public bool IsScheduleIDNull() => this.IsNull("ScheduleID");
            public void SetScheduleIDNull() => this["ScheduleID"] = DBNull.Value;
            public TimeSpan StartOffset { get => (TimeSpan)this["StartOffset"]; set => this["StartOffset"] = value; }
            public bool IsStartOffsetNull() => this.IsNull("StartOffset");
            public void SetStartOffsetNull() => this["StartOffset"] = DBNull.Value;
            public TimeSpan EndOffSet { get => (TimeSpan)this["EndOffSet"]; set => this["EndOffSet"] = value; }
            public bool IsEndOffSetNull() => this.IsNull("EndOffSet");
            public void SetEndOffSetNull() => this["EndOffSet"] = DBNull.Value;
            public tblEmployeeRow tblEmployeeRow { get => (tblEmployeeRow)this.GetParentRow("tblEmployee_tblEmployeeShiftTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblEmployee_tblEmployeeShiftTypeRelation"]); }
            public tblShiftTypeRow tblShiftTypeRow { get => (tblShiftTypeRow)this.GetParentRow("tblShiftType_tblEmployeeShiftTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftType_tblEmployeeShiftTypeRelation"]); }
        }
        public class tblEmployeeShiftTypeRelationRowChangeEvent : EventArgs {
            public tblEmployeeShiftTypeRelationRowChangeEvent(tblEmployeeShiftTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeShiftTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeShiftTypeRelationRowChangeEventHandler(object sender, tblEmployeeShiftTypeRelationRowChangeEvent e);
        public partial class tblEmployeeSkillTypeRelationDataTable : CCSDataTable<tblEmployeeSkillTypeRelationRow> {
            public tblEmployeeSkillTypeRelationDataTable() : base("tblEmployeeSkillTypeRelation", "EmployeeID SkillTypeID", "EmployeeID", typeof(Guid), "SkillTypeID", typeof(Guid), "EmployeeSkillLevel", typeof(short)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn SkillTypeIDColumn => this.Columns["SkillTypeID"];
            public DataColumn EmployeeSkillLevelColumn => this.Columns["EmployeeSkillLevel"];
            public tblEmployeeSkillTypeRelationRow NewtblEmployeeSkillTypeRelationRow() => (tblEmployeeSkillTypeRelationRow)this.NewRow();
            public void AddtblEmployeeSkillTypeRelationRow(tblEmployeeSkillTypeRelationRow row) => this.Rows.Add(row);
            public tblEmployeeSkillTypeRelationRow AddtblEmployeeSkillTypeRelationRow(tblEmployeeRow parentEmployeeID, tblSkillTypeRow parentSkillTypeID, short EmployeeSkillLevel) { var row = NewtblEmployeeSkillTypeRelationRow(); row.ItemArray = new object[] { parentEmployeeID == null ? (object)DBNull.Value : parentEmployeeID["EmployeeID"], parentSkillTypeID == null ? (object)DBNull.Value : parentSkillTypeID["SkillTypeID"], EmployeeSkillLevel }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeSkillTypeRelationRow(tblEmployeeSkillTypeRelationRow row) => this.Rows.Remove(row);
            public tblEmployeeSkillTypeRelationRow FindByEmployeeIDSkillTypeID(Guid EmployeeID, Guid SkillTypeID) => (tblEmployeeSkillTypeRelationRow)this.Rows.Find(new object[] { EmployeeID, SkillTypeID });
            public event tblEmployeeSkillTypeRelationRowChangeEventHandler tblEmployeeSkillTypeRelationRowChanged;
            public event tblEmployeeSkillTypeRelationRowChangeEventHandler tblEmployeeSkillTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeSkillTypeRelationRowChanged?.Invoke(this, new tblEmployeeSkillTypeRelationRowChangeEvent((tblEmployeeSkillTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeSkillTypeRelationRowDeleted?.Invoke(this, new tblEmployeeSkillTypeRelationRowChangeEvent((tblEmployeeSkillTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeSkillTypeRelationRow : DataRow {
            internal tblEmployeeSkillTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid SkillTypeID { get => (Guid)this["SkillTypeID"]; set => this["SkillTypeID"] = value; }
            public short EmployeeSkillLevel { get => (short)this["EmployeeSkillLevel"]; set => this["EmployeeSkillLevel"] = value; }
            public bool IsEmployeeSkillLevelNull() => this.IsNull("EmployeeSkillLevel");
            public void SetEmployeeSkillLevelNull() => this["EmployeeSkillLevel"] = DBNull.Value;
            public tblEmployeeRow tblEmployeeRow { get => (tblEmployeeRow)this.GetParentRow("tblEmployee_tblEmployeeSkillTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblEmployee_tblEmployeeSkillTypeRelation"]); }
            public tblSkillTypeRow tblSkillTypeRow { get => (tblSkillTypeRow)this.GetParentRow("tblSkillType_tblEmployeeSkillTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblSkillType_tblEmployeeSkillTypeRelation"]); }
        }
        public class tblEmployeeSkillTypeRelationRowChangeEvent : EventArgs {
            public tblEmployeeSkillTypeRelationRowChangeEvent(tblEmployeeSkillTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeSkillTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeSkillTypeRelationRowChangeEventHandler(object sender, tblEmployeeSkillTypeRelationRowChangeEvent e);
        public partial class tblEmployeeTimeOffTypeRelationDataTable : CCSDataTable<tblEmployeeTimeOffTypeRelationRow> {
            public tblEmployeeTimeOffTypeRelationDataTable() : base("tblEmployeeTimeOffTypeRelation", "EmployeeID TimeOffTypeID", "EmployeeID", typeof(Guid), "TimeOffTypeID", typeof(Guid), "FixedAnnualAccrualAmountOverride", typeof(TimeSpan), "PercentAccrualAmountOverride", typeof(double)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn TimeOffTypeIDColumn => this.Columns["TimeOffTypeID"];
            public tblEmployeeTimeOffTypeRelationRow NewtblEmployeeTimeOffTypeRelationRow() => (tblEmployeeTimeOffTypeRelationRow)this.NewRow();
            public void AddtblEmployeeTimeOffTypeRelationRow(tblEmployeeTimeOffTypeRelationRow row) => this.Rows.Add(row);
            public tblEmployeeTimeOffTypeRelationRow AddtblEmployeeTimeOffTypeRelationRow(Guid EmployeeID, Guid TimeOffTypeID) { var row = NewtblEmployeeTimeOffTypeRelationRow(); row.ItemArray = new object[] { EmployeeID, TimeOffTypeID }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeTimeOffTypeRelationRow(tblEmployeeTimeOffTypeRelationRow row) => this.Rows.Remove(row);
            public tblEmployeeTimeOffTypeRelationRow FindByEmployeeIDTimeOffTypeID(Guid EmployeeID, Guid TimeOffTypeID) => (tblEmployeeTimeOffTypeRelationRow)this.Rows.Find(new object[] { EmployeeID, TimeOffTypeID });
            public event tblEmployeeTimeOffTypeRelationRowChangeEventHandler tblEmployeeTimeOffTypeRelationRowChanged;
            public event tblEmployeeTimeOffTypeRelationRowChangeEventHandler tblEmployeeTimeOffTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeTimeOffTypeRelationRowChanged?.Invoke(this, new tblEmployeeTimeOffTypeRelationRowChangeEvent((tblEmployeeTimeOffTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeTimeOffTypeRelationRowDeleted?.Invoke(this, new tblEmployeeTimeOffTypeRelationRowChangeEvent((tblEmployeeTimeOffTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeTimeOffTypeRelationRow : DataRow {
            internal tblEmployeeTimeOffTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public TimeSpan FixedAnnualAccrualAmountOverride { get => (TimeSpan)this["FixedAnnualAccrualAmountOverride"]; set => this["FixedAnnualAccrualAmountOverride"] = value; }
            public bool IsFixedAnnualAccrualAmountOverrideNull() => this.IsNull("FixedAnnualAccrualAmountOverride");
            public double PercentAccrualAmountOverride { get => (double)this["PercentAccrualAmountOverride"]; set => this["PercentAccrualAmountOverride"] = value; }
            public bool IsPercentAccrualAmountOverrideNull() => this.IsNull("PercentAccrualAmountOverride");
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid TimeOffTypeID { get => (Guid)this["TimeOffTypeID"]; set => this["TimeOffTypeID"] = value; }
            public tblTimeOffTypeRow tblTimeOffTypeRow { get => (tblTimeOffTypeRow)this.GetParentRow("tblTimeOffType_tblEmployeeTimeOffTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblTimeOffType_tblEmployeeTimeOffTypeRelation"]); }
        }
        public class tblEmployeeTimeOffTypeRelationRowChangeEvent : EventArgs {
            public tblEmployeeTimeOffTypeRelationRowChangeEvent(tblEmployeeTimeOffTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeTimeOffTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeTimeOffTypeRelationRowChangeEventHandler(object sender, tblEmployeeTimeOffTypeRelationRowChangeEvent e);
        public partial class tblEmployeeOvertimeTypeRelationDataTable : CCSDataTable<tblEmployeeOvertimeTypeRelationRow> {
            public tblEmployeeOvertimeTypeRelationDataTable() : base("tblEmployeeOvertimeTypeRelation", "EmployeeID OvertimeTypeID", "EmployeeID", typeof(Guid), "OvertimeTypeID", typeof(Guid)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn OvertimeTypeIDColumn => this.Columns["OvertimeTypeID"];
            public tblEmployeeOvertimeTypeRelationRow NewtblEmployeeOvertimeTypeRelationRow() => (tblEmployeeOvertimeTypeRelationRow)this.NewRow();
            public void AddtblEmployeeOvertimeTypeRelationRow(tblEmployeeOvertimeTypeRelationRow row) => this.Rows.Add(row);
            public tblEmployeeOvertimeTypeRelationRow AddtblEmployeeOvertimeTypeRelationRow(Guid EmployeeID, Guid OvertimeTypeID) { var row = NewtblEmployeeOvertimeTypeRelationRow(); row.ItemArray = new object[] { EmployeeID, OvertimeTypeID }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeOvertimeTypeRelationRow(tblEmployeeOvertimeTypeRelationRow row) => this.Rows.Remove(row);
            public tblEmployeeOvertimeTypeRelationRow FindByEmployeeIDOvertimeTypeID(Guid EmployeeID, Guid OvertimeTypeID) => (tblEmployeeOvertimeTypeRelationRow)this.Rows.Find(new object[] { EmployeeID, OvertimeTypeID });
            public event tblEmployeeOvertimeTypeRelationRowChangeEventHandler tblEmployeeOvertimeTypeRelationRowChanged;
            public event tblEmployeeOvertimeTypeRelationRowChangeEventHandler tblEmployeeOvertimeTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeOvertimeTypeRelationRowChanged?.Invoke(this, new tblEmployeeOvertimeTypeRelationRowChangeEvent((tblEmployeeOvertimeTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeOvertimeTypeRelationRowDeleted?.Invoke(this, new tblEmployeeOvertimeTypeRelationRowChangeEvent((tblEmployeeOvertimeTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeOvertimeTypeRelationRow : DataRow {
            internal tblEmployeeOvertimeTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid OvertimeTypeID { get => (Guid)this["OvertimeTypeID"]; set => this["OvertimeTypeID"] = value; }
            public tblOvertimeTypeRow tblOvertimeTypeRow { get => (tblOvertimeTypeRow)this.GetParentRow("tblOvertimeType_tblEmployeeOvertimeTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblOvertimeType_tblEmployeeOvertimeTypeRelation"]); }
        }
        public class tblEmployeeOvertimeTypeRelationRowChangeEvent : EventArgs {
            public tblEmployeeOvertimeTypeRelationRowChangeEvent(tblEmployeeOvertimeTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeOvertimeTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeOvertimeTypeRelationRowChangeEventHandler(object sender, tblEmployeeOvertimeTypeRelationRowChangeEvent e);
        public partial class tblScheduleDataTable : CCSDataTable<tblScheduleRow> {
            public tblScheduleDataTable() : base("tblSchedule", "ScheduleID", "ScheduleID", typeof(Guid), "DisplayName", typeof(string), "IsActive", typeof(bool), "IsFixed", typeof(bool), "FirstDayOfScheduleWeek", typeof(int), "AnnualStartDate", typeof(DateTime), "QueueID", typeof(Guid), "QueueGroupID", typeof(Guid)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn IsActiveColumn => this.Columns["IsActive"];
            public DataColumn IsFixedColumn => this.Columns["IsFixed"];
            public DataColumn FirstDayOfScheduleWeekColumn => this.Columns["FirstDayOfScheduleWeek"];
            public DataColumn AnnualStartDateColumn => this.Columns["AnnualStartDate"];
            public DataColumn QueueIDColumn => this.Columns["QueueID"];
            public DataColumn QueueGroupIDColumn => this.Columns["QueueGroupID"];
            public tblScheduleRow NewtblScheduleRow() => (tblScheduleRow)this.NewRow();
            public void AddtblScheduleRow(tblScheduleRow row) => this.Rows.Add(row);
            public tblScheduleRow AddtblScheduleRow(Guid ScheduleID, string DisplayName, bool IsActive, bool IsFixed, int FirstDayOfScheduleWeek, DateTime AnnualStartDate, Guid QueueID, Guid QueueGroupID) { var row = NewtblScheduleRow(); row.ItemArray = new object[] { ScheduleID, DisplayName, IsActive, IsFixed, FirstDayOfScheduleWeek, AnnualStartDate, QueueID, QueueGroupID }; this.Rows.Add(row); return row; }
            public void RemovetblScheduleRow(tblScheduleRow row) => this.Rows.Remove(row);
            public tblScheduleRow FindByScheduleID(Guid ScheduleID) => (tblScheduleRow)this.Rows.Find(new object[] { ScheduleID });
            public event tblScheduleRowChangeEventHandler tblScheduleRowChanged;
            public event tblScheduleRowChangeEventHandler tblScheduleRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblScheduleRowChanged?.Invoke(this, new tblScheduleRowChangeEvent((tblScheduleRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblScheduleRowDeleted?.Invoke(this, new tblScheduleRowChangeEvent((tblScheduleRow)e.Row, e.Action)); }
        }
        public partial class tblScheduleRow : DataRow {
            internal tblScheduleRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public bool IsActive { get => (bool)this["IsActive"]; set => this["IsActive"] = value; }
            public bool IsIsActiveNull() => this.IsNull("IsActive");
            public void SetIsActiveNull() => this["IsActive"] = DBNull.Value;
            public bool IsFixed { get => (bool)this["IsFixed"]; set => this["IsFixed"] = value; }
            public bool IsIsFixedNull() => this.IsNull("IsFixed");
            public void SetIsFixedNull() => this["IsFixed"] = DBNull.Value;
            public int FirstDayOfScheduleWeek { get => (int)this["FirstDayOfScheduleWeek"]; set => this["FirstDayOfScheduleWeek"] = value; }
            public bool IsFirstDayOfScheduleWeekNull() => this.IsNull("FirstDayOfScheduleWeek");
            public void SetFirstDayOfScheduleWeekNull() => this["FirstDayOfScheduleWeek"] = DBNull.Value;
            public DateTime AnnualStartDate { get => (DateTime)this["AnnualStartDate"]; set => this["AnnualStartDate"] = value; }
            public bool IsAnnualStartDateNull() => this.IsNull("AnnualStartDate");
            public void SetAnnualStartDateNull() => this["AnnualStartDate"] = DBNull.Value;
            public Guid QueueID { get => (Guid)this["QueueID"]; set => this["QueueID"] = value; }
            public bool IsQueueIDNull() => this.IsNull("QueueID");
            public void SetQueueIDNull() => this["QueueID"] = DBNull.Value;
            public Guid QueueGroupID { get => (Guid)this["QueueGroupID"]; set => this["QueueGroupID"] = value; }
            public bool IsQueueGroupIDNull() => this.IsNull("QueueGroupID");
            public void SetQueueGroupIDNull() => this["QueueGroupID"] = DBNull.Value;
            public tblScheduleShiftTypeRelationRow[] GettblScheduleShiftTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblSchedule_tblScheduleShiftTypeRelation"), r => (tblScheduleShiftTypeRelationRow)r);
            public tblScheduleBusinessHoursRow[] GettblScheduleBusinessHoursRows() => Array.ConvertAll(this.GetChildRows("tblSchedule_tblScheduleBusinessHours"), r => (tblScheduleBusinessHoursRow)r);
            public tblScheduleEmployeeRelationRow[] GettblScheduleEmployeeRelationRows() => Array.ConvertAll(this.GetChildRows("tblSchedule_tblScheduleEmployeeRelation"), r => (tblScheduleEmployeeRelationRow)r);
        }
        public class tblScheduleRowChangeEvent : EventArgs {
            public tblScheduleRowChangeEvent(tblScheduleRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblScheduleRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblScheduleRowChangeEventHandler(object sender, tblScheduleRowChangeEvent e);
        public partial class tblScheduleBusinessHoursDataTable : CCSDataTable<tblScheduleBusinessHoursRow> {
            public tblScheduleBusinessHoursDataTable() : base("tblScheduleBusinessHours", "ScheduleID StartOffset", "ScheduleID", typeof(Guid), "StartOffset", typeof(TimeSpan), "EndOffSet", typeof(TimeSpan)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn StartOffsetColumn => this.Columns["StartOffset"];
            public DataColumn EndOffSetColumn => this.Columns["EndOffSet"];
            public tblScheduleBusinessHoursRow NewtblScheduleBusinessHoursRow() => (tblScheduleBusinessHoursRow)this.NewRow();
            public void AddtblScheduleBusinessHoursRow(tblScheduleBusinessHoursRow row) => this.Rows.Add(row);
            public tblScheduleBusinessHoursRow AddtblScheduleBusinessHoursRow(tblScheduleRow parentScheduleID, TimeSpan StartOffset, TimeSpan EndOffSet) { var row = NewtblScheduleBusinessHoursRow(); row.ItemArray = new object[] { parentScheduleID == null ? (object)DBNull.Value : parentScheduleID["ScheduleID"], StartOffset, EndOffSet }; this.Rows.Add(row); return row; }
            public void RemovetblScheduleBusinessHoursRow(tblScheduleBusinessHoursRow row) => this.Rows.Remove(row);
            public tblScheduleBusinessHoursRow FindByScheduleIDStartOffset(Guid ScheduleID, TimeSpan StartOffset) => (tblScheduleBusinessHoursRow)this.Rows.Find(new object[] { ScheduleID, StartOffset });
            public event tblScheduleBusinessHoursRowChangeEventHandler tblScheduleBusinessHoursRowChanged;
            public event tblScheduleBusinessHoursRowChangeEventHandler tblScheduleBusinessHoursRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblScheduleBusinessHoursRowChanged?.Invoke(this, new tblScheduleBusinessHoursRowChangeEvent((tblScheduleBusinessHoursRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblScheduleBusinessHoursRowDeleted?.Invoke(this, new tblScheduleBusinessHoursRowChangeEvent((tblScheduleBusinessHoursRow)e.Row, e.Action)); }
        }
        public partial class tblScheduleBusinessHoursRow : DataRow {
            internal tblScheduleBusinessHoursRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public TimeSpan StartOffset { get => (TimeSpan)this["StartOffset"]; set => this["StartOffset"] = value; }
            public TimeSpan EndOffSet { get => (TimeSpan)this["EndOffSet"]; set => this["EndOffSet"] = value; }
            public bool IsEndOffSetNull() => this.IsNull("EndOffSet");
            public void SetEndOffSetNull() => this["EndOffSet"] = DBNull.Value;
            public tblScheduleRow tblScheduleRow { get => (tblScheduleRow)this.GetParentRow("tblSchedule_tblScheduleBusinessHours"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblSchedule_tblScheduleBusinessHours"]); }
        }
        public class tblScheduleBusinessHoursRowChangeEvent : EventArgs {
            public tblScheduleBusinessHoursRowChangeEvent(tblScheduleBusinessHoursRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblScheduleBusinessHoursRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblScheduleBusinessHoursRowChangeEventHandler(object sender, tblScheduleBusinessHoursRowChangeEvent e);
        public partial class tblScheduleEmployeeRelationDataTable : CCSDataTable<tblScheduleEmployeeRelationRow> {
            public tblScheduleEmployeeRelationDataTable() : base("tblScheduleEmployeeRelation", "ScheduleID EmployeeID", "ScheduleID", typeof(Guid), "EmployeeID", typeof(Guid)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public tblScheduleEmployeeRelationRow NewtblScheduleEmployeeRelationRow() => (tblScheduleEmployeeRelationRow)this.NewRow();
            public void AddtblScheduleEmployeeRelationRow(tblScheduleEmployeeRelationRow row) => this.Rows.Add(row);
            public tblScheduleEmployeeRelationRow AddtblScheduleEmployeeRelationRow(tblScheduleRow parentScheduleID, tblEmployeeRow parentEmployeeID) { var row = NewtblScheduleEmployeeRelationRow(); row.ItemArray = new object[] { parentScheduleID == null ? (object)DBNull.Value : parentScheduleID["ScheduleID"], parentEmployeeID == null ? (object)DBNull.Value : parentEmployeeID["EmployeeID"] }; this.Rows.Add(row); return row; }
            public void RemovetblScheduleEmployeeRelationRow(tblScheduleEmployeeRelationRow row) => this.Rows.Remove(row);
            public tblScheduleEmployeeRelationRow FindByScheduleIDEmployeeID(Guid ScheduleID, Guid EmployeeID) => (tblScheduleEmployeeRelationRow)this.Rows.Find(new object[] { ScheduleID, EmployeeID });
            public event tblScheduleEmployeeRelationRowChangeEventHandler tblScheduleEmployeeRelationRowChanged;
            public event tblScheduleEmployeeRelationRowChangeEventHandler tblScheduleEmployeeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblScheduleEmployeeRelationRowChanged?.Invoke(this, new tblScheduleEmployeeRelationRowChangeEvent((tblScheduleEmployeeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblScheduleEmployeeRelationRowDeleted?.Invoke(this, new tblScheduleEmployeeRelationRowChangeEvent((tblScheduleEmployeeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblScheduleEmployeeRelationRow : DataRow {
            internal tblScheduleEmployeeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public tblScheduleRow tblScheduleRow { get => (tblScheduleRow)this.GetParentRow("tblSchedule_tblScheduleEmployeeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblSchedule_tblScheduleEmployeeRelation"]); }
            public tblEmployeeRow tblEmployeeRow { get => (tblEmployeeRow)this.GetParentRow("tblEmployee_tblScheduleEmployeeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblEmployee_tblScheduleEmployeeRelation"]); }
        }
        public class tblScheduleEmployeeRelationRowChangeEvent : EventArgs {
            public tblScheduleEmployeeRelationRowChangeEvent(tblScheduleEmployeeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblScheduleEmployeeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblScheduleEmployeeRelationRowChangeEventHandler(object sender, tblScheduleEmployeeRelationRowChangeEvent e);
        public partial class tblScheduleShiftTypeRelationDataTable : CCSDataTable<tblScheduleShiftTypeRelationRow> {
            public tblScheduleShiftTypeRelationDataTable() : base("tblScheduleShiftTypeRelation", "ScheduleID ShiftTypeID", "ScheduleID", typeof(Guid), "ShiftTypeID", typeof(Guid)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public tblScheduleShiftTypeRelationRow NewtblScheduleShiftTypeRelationRow() => (tblScheduleShiftTypeRelationRow)this.NewRow();
            public void AddtblScheduleShiftTypeRelationRow(tblScheduleShiftTypeRelationRow row) => this.Rows.Add(row);
            public tblScheduleShiftTypeRelationRow AddtblScheduleShiftTypeRelationRow(tblScheduleRow parentScheduleID, tblShiftTypeRow parentShiftTypeID) { var row = NewtblScheduleShiftTypeRelationRow(); row.ItemArray = new object[] { parentScheduleID == null ? (object)DBNull.Value : parentScheduleID["ScheduleID"], parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"] }; this.Rows.Add(row); return row; }
            public void RemovetblScheduleShiftTypeRelationRow(tblScheduleShiftTypeRelationRow row) => this.Rows.Remove(row);
            public tblScheduleShiftTypeRelationRow FindByScheduleIDShiftTypeID(Guid ScheduleID, Guid ShiftTypeID) => (tblScheduleShiftTypeRelationRow)this.Rows.Find(new object[] { ScheduleID, ShiftTypeID });
            public event tblScheduleShiftTypeRelationRowChangeEventHandler tblScheduleShiftTypeRelationRowChanged;
            public event tblScheduleShiftTypeRelationRowChangeEventHandler tblScheduleShiftTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblScheduleShiftTypeRelationRowChanged?.Invoke(this, new tblScheduleShiftTypeRelationRowChangeEvent((tblScheduleShiftTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblScheduleShiftTypeRelationRowDeleted?.Invoke(this, new tblScheduleShiftTypeRelationRowChangeEvent((tblScheduleShiftTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblScheduleShiftTypeRelationRow : DataRow {
            internal tblScheduleShiftTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public tblScheduleRow tblScheduleRow { get => (tblScheduleRow)this.GetParentRow("tblSchedule_tblScheduleShiftTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblSchedule_tblScheduleShiftTypeRelation"]); }
            public tblShiftTypeRow tblShiftTypeRow { get => (tblShiftTypeRow)this.GetParentRow("tblShiftType_tblScheduleShiftTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftType_tblScheduleShiftTypeRelation"]); }
        }
        public class tblScheduleShiftTypeRelationRowChangeEvent : EventArgs {
            public tblScheduleShiftTypeRelationRowChangeEvent(tblScheduleShiftTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblScheduleShiftTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblScheduleShiftTypeRelationRowChangeEventHandler(object sender, tblScheduleShiftTypeRelationRowChangeEvent e);
        public partial class tblShiftTypeDataTable : CCSDataTable<tblShiftTypeRow> {
            public tblShiftTypeDataTable() : base("tblShiftType", "ShiftTypeID", "ShiftTypeID", typeof(Guid), "DisplayName", typeof(string), "Color", typeof(int), "IsFixed", typeof(bool), "MinimumDuration", typeof(TimeSpan), "MaximumDuration", typeof(TimeSpan), "TypicalDuration", typeof(TimeSpan), "MinimumStartTime", typeof(TimeSpan), "MaximumStartTime", typeof(TimeSpan)) { }
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ColorColumn => this.Columns["Color"];
            public DataColumn IsFixedColumn => this.Columns["IsFixed"];
            public DataColumn MinimumDurationColumn => this.Columns["MinimumDuration"];
            public DataColumn MaximumDurationColumn => this.Columns["MaximumDuration"];
            public DataColumn TypicalDurationColumn => this.Columns["TypicalDuration"];
            public DataColumn MinimumStartTimeColumn => this.Columns["MinimumStartTime"];
            public DataColumn MaximumStartTimeColumn => this.Columns["MaximumStartTime"];
            public tblShiftTypeRow NewtblShiftTypeRow() => (tblShiftTypeRow)this.NewRow();
            public void AddtblShiftTypeRow(tblShiftTypeRow row) => this.Rows.Add(row);
            public tblShiftTypeRow AddtblShiftTypeRow(Guid ShiftTypeID, string DisplayName, int Color, bool IsFixed, TimeSpan MinimumDuration, TimeSpan MaximumDuration, TimeSpan TypicalDuration, TimeSpan MinimumStartTime, TimeSpan MaximumStartTime) { var row = NewtblShiftTypeRow(); row.ItemArray = new object[] { ShiftTypeID, DisplayName, Color, IsFixed, MinimumDuration, MaximumDuration, TypicalDuration, MinimumStartTime, MaximumStartTime }; this.Rows.Add(row); return row; }
            public void RemovetblShiftTypeRow(tblShiftTypeRow row) => this.Rows.Remove(row);
            public tblShiftTypeRow FindByShiftTypeID(Guid ShiftTypeID) => (tblShiftTypeRow)this.Rows.Find(new object[] { ShiftTypeID });
            public event tblShiftTypeRowChangeEventHandler tblShiftTypeRowChanged;
            public event tblShiftTypeRowChangeEventHandler tblShiftTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftTypeRowChanged?.Invoke(this, new tblShiftTypeRowChangeEvent((tblShiftTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftTypeRowDeleted?.Invoke(this, new tblShiftTypeRowChangeEvent((tblShiftTypeRow)e.Row, e.Action)); }
        }
        public partial class tblShiftTypeRow : DataRow {
            internal tblShiftTypeRow(DataRowBuilder rb) : base(rb) { }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public int Color { get => (int)this["Color"]; set => this["Color"] = value; }
            public bool IsColorNull() => this.IsNull("Color");
            public void SetColorNull() => this["Color"] = DBNull.Value;
            public bool IsFixed { get => (bool)this["IsFixed"]; set => this["IsFixed"] = value; }
            public bool IsIsFixedNull() => this.IsNull("IsFixed");
            public void SetIsFixedNull() => this["IsFixed"] = DBNull.Value;
            public TimeSpan MinimumDuration { get => (TimeSpan)this["MinimumDuration"]; set => this["MinimumDuration"] = value; }
            public bool IsMinimumDurationNull() => this.IsNull("MinimumDuration");
            public void SetMinimumDurationNull() => this["MinimumDuration"] = DBNull.Value;
            public TimeSpan MaximumDuration { get => (TimeSpan)this["MaximumDuration"]; set => this["MaximumDuration"] = value; }
            public bool IsMaximumDurationNull() => this.IsNull("MaximumDuration");
            public void SetMaximumDurationNull() => this["MaximumDuration"] = DBNull.Value;
            public TimeSpan TypicalDuration { get => (TimeSpan)this["TypicalDuration"]; set => this["TypicalDuration"] = value; }
            public bool IsTypicalDurationNull() => this.IsNull("TypicalDuration");
            public void SetTypicalDurationNull() => this["TypicalDuration"] = DBNull.Value;
            public TimeSpan MinimumStartTime { get => (TimeSpan)this["MinimumStartTime"]; set => this["MinimumStartTime"] = value; }
            public bool IsMinimumStartTimeNull() => this.IsNull("MinimumStartTime");
            public void SetMinimumStartTimeNull() => this["MinimumStartTime"] = DBNull.Value;
            public TimeSpan MaximumStartTime { get => (TimeSpan)this["MaximumStartTime"]; set => this["MaximumStartTime"] = value; }
            public bool IsMaximumStartTimeNull() => this.IsNull("MaximumStartTime");
            public void SetMaximumStartTimeNull() => this["MaximumStartTime"] = DBNull.Value;
            public tblScheduleShiftTypeRelationRow[] GettblScheduleShiftTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblShiftType_tblScheduleShiftTypeRelation"), r => (tblScheduleShiftTypeRelationRow)r);
            public tblShiftTypeBreakTypeRelationRow[] GettblShiftTypeBreakTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblShiftType_tblShiftTypeBreakTypeRelation"), r => (tblShiftTypeBreakTypeRelationRow)r);
            public tblShiftTypeJobTypeRelationRow[] GettblShiftTypeJobTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblShiftType_tblShiftTypeJobTypeRelation"), r => (tblShiftTypeJobTypeRelationRow)r);
            public tblShiftTypeAdherenceParameterRelationRow[] GettblShiftTypeAdherenceParameterRelationRows() => Array.ConvertAll(this.GetChildRows("tblShiftType_tblShiftTypeAdherenceParameterRelation"), r => (tblShiftTypeAdherenceParameterRelationRow)r);
            public tblEmployeeShiftTypeRelationRow[] GettblEmployeeShiftTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblShiftType_tblEmployeeShiftTypeRelation"), r => (tblEmployeeShiftTypeRelationRow)r);
        }
        public class tblShiftTypeRowChangeEvent : EventArgs {
            public tblShiftTypeRowChangeEvent(tblShiftTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftTypeRowChangeEventHandler(object sender, tblShiftTypeRowChangeEvent e);
        public partial class tblShiftTypeBreakTypeRelationDataTable : CCSDataTable<tblShiftTypeBreakTypeRelationRow> {
            public tblShiftTypeBreakTypeRelationDataTable() : base("tblShiftTypeBreakTypeRelation", "ShiftTypeID BreakTypeID", "ShiftTypeID", typeof(Guid), "BreakTypeID", typeof(Guid)) { }
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn BreakTypeIDColumn => this.Columns["BreakTypeID"];
            public tblShiftTypeBreakTypeRelationRow NewtblShiftTypeBreakTypeRelationRow() => (tblShiftTypeBreakTypeRelationRow)this.NewRow();
            public void AddtblShiftTypeBreakTypeRelationRow(tblShiftTypeBreakTypeRelationRow row) => this.Rows.Add(row);
            public tblShiftTypeBreakTypeRelationRow AddtblShiftTypeBreakTypeRelationRow(tblShiftTypeRow parentShiftTypeID, tblBreakTypeRow parentBreakTypeID) { var row = NewtblShiftTypeBreakTypeRelationRow(); row.ItemArray = new object[] { parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"], parentBreakTypeID == null ? (object)DBNull.Value : parentBreakTypeID["BreakTypeID"] }; this.Rows.Add(row); return row; }
            public void RemovetblShiftTypeBreakTypeRelationRow(tblShiftTypeBreakTypeRelationRow row) => this.Rows.Remove(row);
            public tblShiftTypeBreakTypeRelationRow FindByShiftTypeIDBreakTypeID(Guid ShiftTypeID, Guid BreakTypeID) => (tblShiftTypeBreakTypeRelationRow)this.Rows.Find(new object[] { ShiftTypeID, BreakTypeID });
            public event tblShiftTypeBreakTypeRelationRowChangeEventHandler tblShiftTypeBreakTypeRelationRowChanged;
            public event tblShiftTypeBreakTypeRelationRowChangeEventHandler tblShiftTypeBreakTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftTypeBreakTypeRelationRowChanged?.Invoke(this, new tblShiftTypeBreakTypeRelationRowChangeEvent((tblShiftTypeBreakTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftTypeBreakTypeRelationRowDeleted?.Invoke(this, new tblShiftTypeBreakTypeRelationRowChangeEvent((tblShiftTypeBreakTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblShiftTypeBreakTypeRelationRow : DataRow {
            internal tblShiftTypeBreakTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public Guid BreakTypeID { get => (Guid)this["BreakTypeID"]; set => this["BreakTypeID"] = value; }
            public tblShiftTypeRow tblShiftTypeRow { get => (tblShiftTypeRow)this.GetParentRow("tblShiftType_tblShiftTypeBreakTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftType_tblShiftTypeBreakTypeRelation"]); }
            public tblBreakTypeRow tblBreakTypeRow { get => (tblBreakTypeRow)this.GetParentRow("tblBreakType_tblShiftTypeBreakTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblBreakType_tblShiftTypeBreakTypeRelation"]); }
        }
        public class tblShiftTypeBreakTypeRelationRowChangeEvent : EventArgs {
            public tblShiftTypeBreakTypeRelationRowChangeEvent(tblShiftTypeBreakTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftTypeBreakTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftTypeBreakTypeRelationRowChangeEventHandler(object sender, tblShiftTypeBreakTypeRelationRowChangeEvent e);
        public partial class tblShiftTypeJobTypeRelationDataTable : CCSDataTable<tblShiftTypeJobTypeRelationRow> {
            public tblShiftTypeJobTypeRelationDataTable() : base("tblShiftTypeJobTypeRelation", "ShiftTypeID JobTypeID", "ShiftTypeID", typeof(Guid), "JobTypeID", typeof(Guid)) { }
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn JobTypeIDColumn => this.Columns["JobTypeID"];
            public tblShiftTypeJobTypeRelationRow NewtblShiftTypeJobTypeRelationRow() => (tblShiftTypeJobTypeRelationRow)this.NewRow();
            public void AddtblShiftTypeJobTypeRelationRow(tblShiftTypeJobTypeRelationRow row) => this.Rows.Add(row);
            public tblShiftTypeJobTypeRelationRow AddtblShiftTypeJobTypeRelationRow(tblShiftTypeRow parentShiftTypeID, tblJobTypeRow parentJobTypeID) { var row = NewtblShiftTypeJobTypeRelationRow(); row.ItemArray = new object[] { parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"], parentJobTypeID == null ? (object)DBNull.Value : parentJobTypeID["JobTypeID"] }; this.Rows.Add(row); return row; }
            public void RemovetblShiftTypeJobTypeRelationRow(tblShiftTypeJobTypeRelationRow row) => this.Rows.Remove(row);
            public tblShiftTypeJobTypeRelationRow FindByShiftTypeIDJobTypeID(Guid ShiftTypeID, Guid JobTypeID) => (tblShiftTypeJobTypeRelationRow)this.Rows.Find(new object[] { ShiftTypeID, JobTypeID });
            public event tblShiftTypeJobTypeRelationRowChangeEventHandler tblShiftTypeJobTypeRelationRowChanged;
            public event tblShiftTypeJobTypeRelationRowChangeEventHandler tblShiftTypeJobTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftTypeJobTypeRelationRowChanged?.Invoke(this, new tblShiftTypeJobTypeRelationRowChangeEvent((tblShiftTypeJobTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftTypeJobTypeRelationRowDeleted?.Invoke(this, new tblShiftTypeJobTypeRelationRowChangeEvent((tblShiftTypeJobTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblShiftTypeJobTypeRelationRow : DataRow {
            internal tblShiftTypeJobTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public Guid JobTypeID { get => (Guid)this["JobTypeID"]; set => this["JobTypeID"] = value; }
            public tblShiftTypeRow tblShiftTypeRow { get => (tblShiftTypeRow)this.GetParentRow("tblShiftType_tblShiftTypeJobTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftType_tblShiftTypeJobTypeRelation"]); }
            public tblJobTypeRow tblJobTypeRow { get => (tblJobTypeRow)this.GetParentRow("tblJobType_tblShiftTypeJobTypeRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblJobType_tblShiftTypeJobTypeRelation"]); }
        }
        public class tblShiftTypeJobTypeRelationRowChangeEvent : EventArgs {
            public tblShiftTypeJobTypeRelationRowChangeEvent(tblShiftTypeJobTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftTypeJobTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftTypeJobTypeRelationRowChangeEventHandler(object sender, tblShiftTypeJobTypeRelationRowChangeEvent e);
        public partial class tblShiftTypeAdherenceParameterRelationDataTable : CCSDataTable<tblShiftTypeAdherenceParameterRelationRow> {
            public tblShiftTypeAdherenceParameterRelationDataTable() : base("tblShiftTypeAdherenceParameterRelation", "ShiftTypeID AdherenceParameterID", "ShiftTypeID", typeof(Guid), "AdherenceParameterID", typeof(Guid)) { }
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public tblShiftTypeAdherenceParameterRelationRow NewtblShiftTypeAdherenceParameterRelationRow() => (tblShiftTypeAdherenceParameterRelationRow)this.NewRow();
            public void AddtblShiftTypeAdherenceParameterRelationRow(tblShiftTypeAdherenceParameterRelationRow row) => this.Rows.Add(row);
            public tblShiftTypeAdherenceParameterRelationRow AddtblShiftTypeAdherenceParameterRelationRow(tblShiftTypeRow parentShiftTypeID, Guid AdherenceParameterID) { var row = NewtblShiftTypeAdherenceParameterRelationRow(); row.ItemArray = new object[] { parentShiftTypeID == null ? (object)DBNull.Value : parentShiftTypeID["ShiftTypeID"], AdherenceParameterID }; this.Rows.Add(row); return row; }
            public void RemovetblShiftTypeAdherenceParameterRelationRow(tblShiftTypeAdherenceParameterRelationRow row) => this.Rows.Remove(row);
            public tblShiftTypeAdherenceParameterRelationRow FindByShiftTypeIDAdherenceParameterID(Guid ShiftTypeID, Guid AdherenceParameterID) => (tblShiftTypeAdherenceParameterRelationRow)this.Rows.Find(new object[] { ShiftTypeID, AdherenceParameterID });
            public event tblShiftTypeAdherenceParameterRelationRowChangeEventHandler tblShiftTypeAdherenceParameterRelationRowChanged;
            public event tblShiftTypeAdherenceParameterRelationRowChangeEventHandler tblShiftTypeAdherenceParameterRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftTypeAdherenceParameterRelationRowChanged?.Invoke(this, new tblShiftTypeAdherenceParameterRelationRowChangeEvent((tblShiftTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftTypeAdherenceParameterRelationRowDeleted?.Invoke(this, new tblShiftTypeAdherenceParameterRelationRowChangeEvent((tblShiftTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
        }
        public partial class tblShiftTypeAdherenceParameterRelationRow : DataRow {
            internal tblShiftTypeAdherenceParameterRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public tblAdherenceParameterRow tblAdherenceParameterRow { get => (tblAdherenceParameterRow)this.GetParentRow("tblAdherenceParameter_tblShiftTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblAdherenceParameter_tblShiftTypeAdherenceParameterRelation"]); }
            public tblShiftTypeRow tblShiftTypeRow { get => (tblShiftTypeRow)this.GetParentRow("tblShiftType_tblShiftTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftType_tblShiftTypeAdherenceParameterRelation"]); }
        }
        public class tblShiftTypeAdherenceParameterRelationRowChangeEvent : EventArgs {
            public tblShiftTypeAdherenceParameterRelationRowChangeEvent(tblShiftTypeAdherenceParameterRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftTypeAdherenceParameterRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftTypeAdherenceParameterRelationRowChangeEventHandler(object sender, tblShiftTypeAdherenceParameterRelationRowChangeEvent e);
        public partial class tblBreakTypeDataTable : CCSDataTable<tblBreakTypeRow> {
            public tblBreakTypeDataTable() : base("tblBreakType", "BreakTypeID", "BreakTypeID", typeof(Guid), "DisplayName", typeof(string), "Color", typeof(int), "Duration", typeof(TimeSpan), "IsFixed", typeof(bool), "IsPaid", typeof(bool), "MinimumStartFromShiftStart", typeof(TimeSpan), "MaximumEndFromShiftStart", typeof(TimeSpan), "MinimumTimeBeforeEndOfShift", typeof(TimeSpan), "TimeWorkedToQualify", typeof(TimeSpan)) { }
            public DataColumn BreakTypeIDColumn => this.Columns["BreakTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ColorColumn => this.Columns["Color"];
            public DataColumn DurationColumn => this.Columns["Duration"];
            public DataColumn IsFixedColumn => this.Columns["IsFixed"];
            public DataColumn IsPaidColumn => this.Columns["IsPaid"];
            public DataColumn MinimumStartFromShiftStartColumn => this.Columns["MinimumStartFromShiftStart"];
            public DataColumn MaximumEndFromShiftStartColumn => this.Columns["MaximumEndFromShiftStart"];
            public DataColumn MinimumTimeBeforeEndOfShiftColumn => this.Columns["MinimumTimeBeforeEndOfShift"];
            public DataColumn TimeWorkedToQualifyColumn => this.Columns["TimeWorkedToQualify"];
            public tblBreakTypeRow NewtblBreakTypeRow() => (tblBreakTypeRow)this.NewRow();
            public void AddtblBreakTypeRow(tblBreakTypeRow row) => this.Rows.Add(row);
            public tblBreakTypeRow AddtblBreakTypeRow(Guid BreakTypeID, string DisplayName, int Color, TimeSpan Duration, bool IsFixed, bool IsPaid, TimeSpan MinimumStartFromShiftStart, TimeSpan MaximumEndFromShiftStart, TimeSpan MinimumTimeBeforeEndOfShift, TimeSpan TimeWorkedToQualify) { var row = NewtblBreakTypeRow(); row.ItemArray = new object[] { BreakTypeID, DisplayName, Color, Duration, IsFixed, IsPaid, MinimumStartFromShiftStart, MaximumEndFromShiftStart, MinimumTimeBeforeEndOfShift, TimeWorkedToQualify }; this.Rows.Add(row); return row; }
            public void RemovetblBreakTypeRow(tblBreakTypeRow row) => this.Rows.Remove(row);
            public tblBreakTypeRow FindByBreakTypeID(Guid BreakTypeID) => (tblBreakTypeRow)this.Rows.Find(new object[] { BreakTypeID });
            public event tblBreakTypeRowChangeEventHandler tblBreakTypeRowChanged;
            public event tblBreakTypeRowChangeEventHandler tblBreakTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblBreakTypeRowChanged?.Invoke(this, new tblBreakTypeRowChangeEvent((tblBreakTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblBreakTypeRowDeleted?.Invoke(this, new tblBreakTypeRowChangeEvent((tblBreakTypeRow)e.Row, e.Action)); }
        }
        public partial class tblBreakTypeRow : DataRow {
            internal tblBreakTypeRow(DataRowBuilder rb) : base(rb) { }
            public Guid BreakTypeID { get => (Guid)this["BreakTypeID"]; set => this["BreakTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public int Color { get => (int)this["Color"]; set => this["Color"] = value; }
            public bool IsColorNull() => this.IsNull("Color");
            public void SetColorNull() => this["Color"] = DBNull.Value;
            public TimeSpan Duration { get => (TimeSpan)this["Duration"]; set => this["Duration"] = value; }
            public bool IsDurationNull() => this.IsNull("Duration");
            public void SetDurationNull() => this["Duration"] = DBNull.Value;
            public bool IsFixed { get => (bool)this["IsFixed"]; set => this["IsFixed"] = value; }
            public bool IsIsFixedNull() => this.IsNull("IsFixed");
            public void SetIsFixedNull() => this["IsFixed"] = DBNull.Value;
            public bool IsPaid { get => (bool)this["IsPaid"]; set => this["IsPaid"] = value; }
            public bool IsIsPaidNull() => this.IsNull("IsPaid");
            public void SetIsPaidNull() => this["IsPaid"] = DBNull.Value;
            public TimeSpan MinimumStartFromShiftStart { get => (TimeSpan)this["MinimumStartFromShiftStart"]; set => this["MinimumStartFromShiftStart"] = value; }
            public bool IsMinimumStartFromShiftStartNull() => this.IsNull("MinimumStartFromShiftStart");
            public void SetMinimumStartFromShiftStartNull() => this["MinimumStartFromShiftStart"] = DBNull.Value;
            public TimeSpan MaximumEndFromShiftStart { get => (TimeSpan)this["MaximumEndFromShiftStart"]; set => this["MaximumEndFromShiftStart"] = value; }
            public bool IsMaximumEndFromShiftStartNull() => this.IsNull("MaximumEndFromShiftStart");
            public void SetMaximumEndFromShiftStartNull() => this["MaximumEndFromShiftStart"] = DBNull.Value;
            public TimeSpan MinimumTimeBeforeEndOfShift { get => (TimeSpan)this["MinimumTimeBeforeEndOfShift"]; set => this["MinimumTimeBeforeEndOfShift"] = value; }
            public bool IsMinimumTimeBeforeEndOfShiftNull() => this.IsNull("MinimumTimeBeforeEndOfShift");
            public void SetMinimumTimeBeforeEndOfShiftNull() => this["MinimumTimeBeforeEndOfShift"] = DBNull.Value;
            public TimeSpan TimeWorkedToQualify { get => (TimeSpan)this["TimeWorkedToQualify"]; set => this["TimeWorkedToQualify"] = value; }
            public bool IsTimeWorkedToQualifyNull() => this.IsNull("TimeWorkedToQualify");
            public void SetTimeWorkedToQualifyNull() => this["TimeWorkedToQualify"] = DBNull.Value;
            public tblShiftTypeBreakTypeRelationRow[] GettblShiftTypeBreakTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblBreakType_tblShiftTypeBreakTypeRelation"), r => (tblShiftTypeBreakTypeRelationRow)r);
            public tblBreakTypeAdherenceParameterRelationRow[] GettblBreakTypeAdherenceParameterRelationRows() => Array.ConvertAll(this.GetChildRows("tblBreakType_tblBreakTypeAdherenceParameterRelation"), r => (tblBreakTypeAdherenceParameterRelationRow)r);
        }
        public class tblBreakTypeRowChangeEvent : EventArgs {
            public tblBreakTypeRowChangeEvent(tblBreakTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblBreakTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblBreakTypeRowChangeEventHandler(object sender, tblBreakTypeRowChangeEvent e);
        public partial class tblBreakTypeAdherenceParameterRelationDataTable : CCSDataTable<tblBreakTypeAdherenceParameterRelationRow> {
            public tblBreakTypeAdherenceParameterRelationDataTable() : base("tblBreakTypeAdherenceParameterRelation", "BreakTypeID AdherenceParameterID", "BreakTypeID", typeof(Guid), "AdherenceParameterID", typeof(Guid)) { }
            public DataColumn BreakTypeIDColumn => this.Columns["BreakTypeID"];
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public tblBreakTypeAdherenceParameterRelationRow NewtblBreakTypeAdherenceParameterRelationRow() => (tblBreakTypeAdherenceParameterRelationRow)this.NewRow();
            public void AddtblBreakTypeAdherenceParameterRelationRow(tblBreakTypeAdherenceParameterRelationRow row) => this.Rows.Add(row);
            public tblBreakTypeAdherenceParameterRelationRow AddtblBreakTypeAdherenceParameterRelationRow(tblBreakTypeRow parentBreakTypeID, Guid AdherenceParameterID) { var row = NewtblBreakTypeAdherenceParameterRelationRow(); row.ItemArray = new object[] { parentBreakTypeID == null ? (object)DBNull.Value : parentBreakTypeID["BreakTypeID"], AdherenceParameterID }; this.Rows.Add(row); return row; }
            public void RemovetblBreakTypeAdherenceParameterRelationRow(tblBreakTypeAdherenceParameterRelationRow row) => this.Rows.Remove(row);
            public tblBreakTypeAdherenceParameterRelationRow FindByBreakTypeIDAdherenceParameterID(Guid BreakTypeID, Guid AdherenceParameterID) => (tblBreakTypeAdherenceParameterRelationRow)this.Rows.Find(new object[] { BreakTypeID, AdherenceParameterID });
            public event tblBreakTypeAdherenceParameterRelationRowChangeEventHandler tblBreakTypeAdherenceParameterRelationRowChanged;
            public event tblBreakTypeAdherenceParameterRelationRowChangeEventHandler tblBreakTypeAdherenceParameterRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblBreakTypeAdherenceParameterRelationRowChanged?.Invoke(this, new tblBreakTypeAdherenceParameterRelationRowChangeEvent((tblBreakTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblBreakTypeAdherenceParameterRelationRowDeleted?.Invoke(this, new tblBreakTypeAdherenceParameterRelationRowChangeEvent((tblBreakTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
        }
        public partial class tblBreakTypeAdherenceParameterRelationRow : DataRow {
            internal tblBreakTypeAdherenceParameterRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid BreakTypeID { get => (Guid)this["BreakTypeID"]; set => this["BreakTypeID"] = value; }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public tblAdherenceParameterRow tblAdherenceParameterRow { get => (tblAdherenceParameterRow)this.GetParentRow("tblAdherenceParameter_tblBreakTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblAdherenceParameter_tblBreakTypeAdherenceParameterRelation"]); }
            public tblBreakTypeRow tblBreakTypeRow { get => (tblBreakTypeRow)this.GetParentRow("tblBreakType_tblBreakTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblBreakType_tblBreakTypeAdherenceParameterRelation"]); }
        }
        public class tblBreakTypeAdherenceParameterRelationRowChangeEvent : EventArgs {
            public tblBreakTypeAdherenceParameterRelationRowChangeEvent(tblBreakTypeAdherenceParameterRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblBreakTypeAdherenceParameterRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblBreakTypeAdherenceParameterRelationRowChangeEventHandler(object sender, tblBreakTypeAdherenceParameterRelationRowChangeEvent e);
        public partial class tblJobTypeDataTable : CCSDataTable<tblJobTypeRow> {
            public tblJobTypeDataTable() : base("tblJobType", "JobTypeID", "JobTypeID", typeof(Guid), "DisplayName", typeof(string), "Color", typeof(int), "Duration", typeof(TimeSpan), "IsFixed", typeof(bool), "IsACD", typeof(bool), "StartFromShiftStart", typeof(TimeSpan), "MinimumDuration", typeof(TimeSpan), "MaximumDuration", typeof(TimeSpan), "TypicalDuration", typeof(TimeSpan), "MinimumStartTime", typeof(TimeSpan), "MaximumStartTime", typeof(TimeSpan), "MinimumStartFromShiftStart", typeof(TimeSpan), "MaximumEndFromShiftStart", typeof(TimeSpan), "MinimumTimeBeforeEndOfShift", typeof(TimeSpan), "TimeWorkedToQualify", typeof(TimeSpan)) { }
            public DataColumn JobTypeIDColumn => this.Columns["JobTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ColorColumn => this.Columns["Color"];
            public DataColumn DurationColumn => this.Columns["Duration"];
            public DataColumn IsFixedColumn => this.Columns["IsFixed"];
            public DataColumn IsACDColumn => this.Columns["IsACD"];
            public DataColumn StartFromShiftStartColumn => this.Columns["StartFromShiftStart"];
            public DataColumn MinimumDurationColumn => this.Columns["MinimumDuration"];
            public DataColumn MaximumDurationColumn => this.Columns["MaximumDuration"];
            public DataColumn TypicalDurationColumn => this.Columns["TypicalDuration"];
            public DataColumn MinimumStartTimeColumn => this.Columns["MinimumStartTime"];
            public DataColumn MaximumStartTimeColumn => this.Columns["MaximumStartTime"];
            public DataColumn MinimumStartFromShiftStartColumn => this.Columns["MinimumStartFromShiftStart"];
            public DataColumn MaximumEndFromShiftStartColumn => this.Columns["MaximumEndFromShiftStart"];
            public DataColumn MinimumTimeBeforeEndOfShiftColumn => this.Columns["MinimumTimeBeforeEndOfShift"];
            public DataColumn TimeWorkedToQualifyColumn => this.Columns["TimeWorkedToQualify"];
            public tblJobTypeRow NewtblJobTypeRow() => (tblJobTypeRow)this.NewRow();
            public void AddtblJobTypeRow(tblJobTypeRow row) => this.Rows.Add(row);
            public tblJobTypeRow AddtblJobTypeRow(Guid JobTypeID, string DisplayName, int Color, TimeSpan Duration, bool IsFixed, bool IsACD, TimeSpan StartFromShiftStart, TimeSpan MinimumDuration, TimeSpan MaximumDuration, TimeSpan TypicalDuration, TimeSpan MinimumStartTime, TimeSpan MaximumStartTime, TimeSpan MinimumStartFromShiftStart, TimeSpan MaximumEndFromShiftStart, TimeSpan MinimumTimeBeforeEndOfShift, TimeSpan TimeWorkedToQualify) { var row = NewtblJobTypeRow(); row.ItemArray = new object[] { JobTypeID, DisplayName, Color, Duration, IsFixed, IsACD, StartFromShiftStart, MinimumDuration, MaximumDuration, TypicalDuration, MinimumStartTime, MaximumStartTime, MinimumStartFromShiftStart, MaximumEndFromShiftStart, MinimumTimeBeforeEndOfShift, TimeWorkedToQualify }; this.Rows.Add(row); return row; }
            public void RemovetblJobTypeRow(tblJobTypeRow row) => this.Rows.Remove(row);
            public tblJobTypeRow FindByJobTypeID(Guid JobTypeID) => (tblJobTypeRow)this.Rows.Find(new object[] { JobTypeID });
            public event tblJobTypeRowChangeEventHandler tblJobTypeRowChanged;
            public event tblJobTypeRowChangeEventHandler tblJobTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblJobTypeRowChanged?.Invoke(this, new tblJobTypeRowChangeEvent((tblJobTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblJobTypeRowDeleted?.Invoke(this, new tblJobTypeRowChangeEvent((tblJobTypeRow)e.Row, e.Action)); }
        }
        public partial class tblJobTypeRow : DataRow {
            internal tblJobTypeRow(DataRowBuilder rb) : base(rb) { }
            public tblJobTypeSkillTypeRelationRow[] GettblJobTypeSkillTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblJobType_tblJobTypeSkillTypeRelation"), r => (tblJobTypeSkillTypeRelationRow)r);
            public Guid JobTypeID { get => (Guid)this["JobTypeID"]; set => this["JobTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public int Color { get => (int)this["Color"]; set => this["Color"] = value; }
            public bool IsColorNull() => this.IsNull("Color");
            public void SetColorNull() => this["Color"] = DBNull.Value;
            public TimeSpan Duration { get => (TimeSpan)this["Duration"]; set => this["Duration"] = value; }
            public bool IsDurationNull() => this.IsNull("Duration");
            public void SetDurationNull() => this["Duration"] = DBNull.Value;
            public bool IsFixed { get => (bool)this["IsFixed"]; set => this["IsFixed"] = value; }
            public bool IsIsFixedNull() => this.IsNull("IsFixed");
            public void SetIsFixedNull() => this["IsFixed"] = DBNull.Value;
            public bool IsACD { get => (bool)this["IsACD"]; set => this["IsACD"] = value; }
            public bool IsIsACDNull() => this.IsNull("IsACD");
            public void SetIsACDNull() => this["IsACD"] = DBNull.Value;
            public TimeSpan StartFromShiftStart { get => (TimeSpan)this["StartFromShiftStart"]; set => this["StartFromShiftStart"] = value; }
            public bool IsStartFromShiftStartNull() => this.IsNull("StartFromShiftStart");
            public void SetStartFromShiftStartNull() => this["StartFromShiftStart"] = DBNull.Value;
            public TimeSpan MinimumDuration { get => (TimeSpan)this["MinimumDuration"]; set => this["MinimumDuration"] = value; }
            public bool IsMinimumDurationNull() => this.IsNull("MinimumDuration");
            public void SetMinimumDurationNull() => this["MinimumDuration"] = DBNull.Value;
            public TimeSpan MaximumDuration { get => (TimeSpan)this["MaximumDuration"]; set => this["MaximumDuration"] = value; }
            public bool IsMaximumDurationNull() => this.IsNull("MaximumDuration");
            public void SetMaximumDurationNull() => this["MaximumDuration"] = DBNull.Value;
            public TimeSpan TypicalDuration { get => (TimeSpan)this["TypicalDuration"]; set => this["TypicalDuration"] = value; }
            public bool IsTypicalDurationNull() => this.IsNull("TypicalDuration");
            public void SetTypicalDurationNull() => this["TypicalDuration"] = DBNull.Value;
            public TimeSpan MinimumStartTime { get => (TimeSpan)this["MinimumStartTime"]; set => this["MinimumStartTime"] = value; }
            public bool IsMinimumStartTimeNull() => this.IsNull("MinimumStartTime");
            public void SetMinimumStartTimeNull() => this["MinimumStartTime"] = DBNull.Value;
            public TimeSpan MaximumStartTime { get => (TimeSpan)this["MaximumStartTime"]; set => this["MaximumStartTime"] = value; }
            public bool IsMaximumStartTimeNull() => this.IsNull("MaximumStartTime");
            public void SetMaximumStartTimeNull() => this["MaximumStartTime"] = DBNull.Value;
            public TimeSpan MinimumStartFromShiftStart { get => (TimeSpan)this["MinimumStartFromShiftStart"]; set => this["MinimumStartFromShiftStart"] = value; }
            public bool IsMinimumStartFromShiftStartNull() => this.IsNull("MinimumStartFromShiftStart");
            public void SetMinimumStartFromShiftStartNull() => this["MinimumStartFromShiftStart"] = DBNull.Value;
            public TimeSpan MaximumEndFromShiftStart { get => (TimeSpan)this["MaximumEndFromShiftStart"]; set => this["MaximumEndFromShiftStart"] = value; }
            public bool IsMaximumEndFromShiftStartNull() => this.IsNull("MaximumEndFromShiftStart");
            public void SetMaximumEndFromShiftStartNull() => this["MaximumEndFromShiftStart"] = DBNull.Value;
            public TimeSpan MinimumTimeBeforeEndOfShift { get => (TimeSpan)this["MinimumTimeBeforeEndOfShift"]; set => this["MinimumTimeBeforeEndOfShift"] = value; }
            public bool IsMinimumTimeBeforeEndOfShiftNull() => this.IsNull("MinimumTimeBeforeEndOfShift");
            public void SetMinimumTimeBeforeEndOfShiftNull() => this["MinimumTimeBeforeEndOfShift"] = DBNull.Value;
            public TimeSpan TimeWorkedToQualify { get => (TimeSpan)this["TimeWorkedToQualify"]; set => this["TimeWorkedToQualify"] = value; }
            public bool IsTimeWorkedToQualifyNull() => this.IsNull("TimeWorkedToQualify");
            public void SetTimeWorkedToQualifyNull() => this["TimeWorkedToQualify"] = DBNull.Value;
            public tblShiftTypeJobTypeRelationRow[] GettblShiftTypeJobTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblJobType_tblShiftTypeJobTypeRelation"), r => (tblShiftTypeJobTypeRelationRow)r);
            public tblJobTypeAdherenceParameterRelationRow[] GettblJobTypeAdherenceParameterRelationRows() => Array.ConvertAll(this.GetChildRows("tblJobType_tblJobTypeAdherenceParameterRelation"), r => (tblJobTypeAdherenceParameterRelationRow)r);
        }
        public class tblJobTypeRowChangeEvent : EventArgs {
            public tblJobTypeRowChangeEvent(tblJobTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblJobTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblJobTypeRowChangeEventHandler(object sender, tblJobTypeRowChangeEvent e);
        public partial class tblJobTypeAdherenceParameterRelationDataTable : CCSDataTable<tblJobTypeAdherenceParameterRelationRow> {
            public tblJobTypeAdherenceParameterRelationDataTable() : base("tblJobTypeAdherenceParameterRelation", "JobTypeID AdherenceParameterID", "JobTypeID", typeof(Guid), "AdherenceParameterID", typeof(Guid)) { }
            public DataColumn JobTypeIDColumn => this.Columns["JobTypeID"];
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public tblJobTypeAdherenceParameterRelationRow NewtblJobTypeAdherenceParameterRelationRow() => (tblJobTypeAdherenceParameterRelationRow)this.NewRow();
            public void AddtblJobTypeAdherenceParameterRelationRow(tblJobTypeAdherenceParameterRelationRow row) => this.Rows.Add(row);
            public tblJobTypeAdherenceParameterRelationRow AddtblJobTypeAdherenceParameterRelationRow(tblJobTypeRow parentJobTypeID, Guid AdherenceParameterID) { var row = NewtblJobTypeAdherenceParameterRelationRow(); row.ItemArray = new object[] { parentJobTypeID == null ? (object)DBNull.Value : parentJobTypeID["JobTypeID"], AdherenceParameterID }; this.Rows.Add(row); return row; }
            public void RemovetblJobTypeAdherenceParameterRelationRow(tblJobTypeAdherenceParameterRelationRow row) => this.Rows.Remove(row);
            public tblJobTypeAdherenceParameterRelationRow FindByJobTypeIDAdherenceParameterID(Guid JobTypeID, Guid AdherenceParameterID) => (tblJobTypeAdherenceParameterRelationRow)this.Rows.Find(new object[] { JobTypeID, AdherenceParameterID });
            public event tblJobTypeAdherenceParameterRelationRowChangeEventHandler tblJobTypeAdherenceParameterRelationRowChanged;
            public event tblJobTypeAdherenceParameterRelationRowChangeEventHandler tblJobTypeAdherenceParameterRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblJobTypeAdherenceParameterRelationRowChanged?.Invoke(this, new tblJobTypeAdherenceParameterRelationRowChangeEvent((tblJobTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblJobTypeAdherenceParameterRelationRowDeleted?.Invoke(this, new tblJobTypeAdherenceParameterRelationRowChangeEvent((tblJobTypeAdherenceParameterRelationRow)e.Row, e.Action)); }
        }
        public partial class tblJobTypeAdherenceParameterRelationRow : DataRow {
            internal tblJobTypeAdherenceParameterRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid JobTypeID { get => (Guid)this["JobTypeID"]; set => this["JobTypeID"] = value; }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public tblAdherenceParameterRow tblAdherenceParameterRow { get => (tblAdherenceParameterRow)this.GetParentRow("tblAdherenceParameter_tblJobTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblAdherenceParameter_tblJobTypeAdherenceParameterRelation"]); }
            public tblJobTypeRow tblJobTypeRow { get => (tblJobTypeRow)this.GetParentRow("tblJobType_tblJobTypeAdherenceParameterRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblJobType_tblJobTypeAdherenceParameterRelation"]); }
        }
        public class tblJobTypeAdherenceParameterRelationRowChangeEvent : EventArgs {
            public tblJobTypeAdherenceParameterRelationRowChangeEvent(tblJobTypeAdherenceParameterRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblJobTypeAdherenceParameterRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblJobTypeAdherenceParameterRelationRowChangeEventHandler(object sender, tblJobTypeAdherenceParameterRelationRowChangeEvent e);
        public partial class tblJobTypeSkillTypeRelationDataTable : CCSDataTable<tblJobTypeSkillTypeRelationRow> {
            public tblJobTypeSkillTypeRelationDataTable() : base("tblJobTypeSkillTypeRelation", "JobTypeID SkillTypeID", "JobTypeID", typeof(Guid), "SkillTypeID", typeof(Guid), "SkillLevel", typeof(int)) { }
            public DataColumn JobTypeIDColumn => this.Columns["JobTypeID"];
            public DataColumn SkillTypeIDColumn => this.Columns["SkillTypeID"];
            public DataColumn SkillLevelColumn => this.Columns["SkillLevel"];
            public tblJobTypeSkillTypeRelationRow NewtblJobTypeSkillTypeRelationRow() => (tblJobTypeSkillTypeRelationRow)this.NewRow();
            public void AddtblJobTypeSkillTypeRelationRow(tblJobTypeSkillTypeRelationRow row) => this.Rows.Add(row);
            public tblJobTypeSkillTypeRelationRow AddtblJobTypeSkillTypeRelationRow(Guid JobTypeID, Guid SkillTypeID, int SkillLevel) { var row = NewtblJobTypeSkillTypeRelationRow(); row.ItemArray = new object[] { JobTypeID, SkillTypeID, SkillLevel }; this.Rows.Add(row); return row; }
            public void RemovetblJobTypeSkillTypeRelationRow(tblJobTypeSkillTypeRelationRow row) => this.Rows.Remove(row);
            public tblJobTypeSkillTypeRelationRow FindByJobTypeIDSkillTypeID(Guid JobTypeID, Guid SkillTypeID) => (tblJobTypeSkillTypeRelationRow)this.Rows.Find(new object[] { JobTypeID, SkillTypeID });
            public event tblJobTypeSkillTypeRelationRowChangeEventHandler tblJobTypeSkillTypeRelationRowChanged;
            public event tblJobTypeSkillTypeRelationRowChangeEventHandler tblJobTypeSkillTypeRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblJobTypeSkillTypeRelationRowChanged?.Invoke(this, new tblJobTypeSkillTypeRelationRowChangeEvent((tblJobTypeSkillTypeRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblJobTypeSkillTypeRelationRowDeleted?.Invoke(this, new tblJobTypeSkillTypeRelationRowChangeEvent((tblJobTypeSkillTypeRelationRow)e.Row, e.Action)); }
        }
        public partial class tblJobTypeSkillTypeRelationRow : DataRow {
            internal tblJobTypeSkillTypeRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid JobTypeID { get => (Guid)this["JobTypeID"]; set => this["JobTypeID"] = value; }
            public Guid SkillTypeID { get => (Guid)this["SkillTypeID"]; set => this["SkillTypeID"] = value; }
            public int SkillLevel { get => (int)this["SkillLevel"]; set => this["SkillLevel"] = value; }
            public bool IsSkillLevelNull() => this.IsNull("SkillLevel");
            public void SetSkillLevelNull() => this["SkillLevel"] = DBNull.Value;
        }
        public class tblJobTypeSkillTypeRelationRowChangeEvent : EventArgs {
            public tblJobTypeSkillTypeRelationRowChangeEvent(tblJobTypeSkillTypeRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblJobTypeSkillTypeRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblJobTypeSkillTypeRelationRowChangeEventHandler(object sender, tblJobTypeSkillTypeRelationRowChangeEvent e);
        public partial class tblSkillTypeDataTable : CCSDataTable<tblSkillTypeRow> {
            public tblSkillTypeDataTable() : base("tblSkillType", "SkillTypeID", "SkillTypeID", typeof(Guid), "DisplayName", typeof(string)) { }
            public DataColumn SkillTypeIDColumn => this.Columns["SkillTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public tblSkillTypeRow NewtblSkillTypeRow() => (tblSkillTypeRow)this.NewRow();
            public void AddtblSkillTypeRow(tblSkillTypeRow row) => this.Rows.Add(row);
            public tblSkillTypeRow AddtblSkillTypeRow(Guid SkillTypeID, string DisplayName) { var row = NewtblSkillTypeRow(); row.ItemArray = new object[] { SkillTypeID, DisplayName }; this.Rows.Add(row); return row; }
            public void RemovetblSkillTypeRow(tblSkillTypeRow row) => this.Rows.Remove(row);
            public tblSkillTypeRow FindBySkillTypeID(Guid SkillTypeID) => (tblSkillTypeRow)this.Rows.Find(new object[] { SkillTypeID });
            public event tblSkillTypeRowChangeEventHandler tblSkillTypeRowChanged;
            public event tblSkillTypeRowChangeEventHandler tblSkillTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblSkillTypeRowChanged?.Invoke(this, new tblSkillTypeRowChangeEvent((tblSkillTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblSkillTypeRowDeleted?.Invoke(this, new tblSkillTypeRowChangeEvent((tblSkillTypeRow)e.Row, e.Action)); }
        }
        public partial class tblSkillTypeRow : DataRow {
            internal tblSkillTypeRow(DataRowBuilder rb) : base(rb) { }
            public Guid SkillTypeID { get => (Guid)this["SkillTypeID"]; set => this["SkillTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public tblEmployeeSkillTypeRelationRow[] GettblEmployeeSkillTypeRelationRows() => Array.ConvertAll(this.GetChildRows("tblSkillType_tblEmployeeSkillTypeRelation"), r => (tblEmployeeSkillTypeRelationRow)r);
        }
        public class tblSkillTypeRowChangeEvent : EventArgs {
            public tblSkillTypeRowChangeEvent(tblSkillTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblSkillTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblSkillTypeRowChangeEventHandler(object sender, tblSkillTypeRowChangeEvent e);
        public partial class tblTimeOffTypeDataTable : CCSDataTable<tblTimeOffTypeRow> {
            public tblTimeOffTypeDataTable() : base("tblTimeOffType", "TimeOffTypeID", "TimeOffTypeID", typeof(Guid), "DisplayName", typeof(string), "Color", typeof(int), "IsPaid", typeof(bool), "MinimumSeniorityToQualify", typeof(int), "MaximumSeniorityToQualify", typeof(int), "MinimumSchedulingLimit", typeof(TimeSpan), "MaximumSchedulingLimit", typeof(TimeSpan), "MinimumSchedulingLimitIntervalType", typeof(int), "MaximumSchedulingLimitIntervalType", typeof(int), "IsFixedAnnualAmount", typeof(bool), "FixedAnnualAmount", typeof(TimeSpan), "IsFixedAnnualAmountAccrued", typeof(bool), "WorkedHoursPercentAmount", typeof(double), "IsFixedCarryOver", typeof(bool), "FixedCarryOverAmount", typeof(TimeSpan), "PercentCarryOverAmount", typeof(double), "FixedAnnualAmountAccrualMethod", typeof(byte)) { }
            public DataColumn TimeOffTypeIDColumn => this.Columns["TimeOffTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ColorColumn => this.Columns["Color"];
            public DataColumn IsPaidColumn => this.Columns["IsPaid"];
            public DataColumn MinimumSeniorityToQualifyColumn => this.Columns["MinimumSeniorityToQualify"];
            public DataColumn MaximumSeniorityToQualifyColumn => this.Columns["MaximumSeniorityToQualify"];
            public DataColumn MinimumSchedulingLimitColumn => this.Columns["MinimumSchedulingLimit"];
            public DataColumn MaximumSchedulingLimitColumn => this.Columns["MaximumSchedulingLimit"];
            public DataColumn MinimumSchedulingLimitIntervalTypeColumn => this.Columns["MinimumSchedulingLimitIntervalType"];
            public DataColumn MaximumSchedulingLimitIntervalTypeColumn => this.Columns["MaximumSchedulingLimitIntervalType"];
            public DataColumn IsFixedAnnualAmountColumn => this.Columns["IsFixedAnnualAmount"];
            public DataColumn FixedAnnualAmountColumn => this.Columns["FixedAnnualAmount"];
            public DataColumn IsFixedAnnualAmountAccruedColumn => this.Columns["IsFixedAnnualAmountAccrued"];
            public DataColumn WorkedHoursPercentAmountColumn => this.Columns["WorkedHoursPercentAmount"];
            public DataColumn IsFixedCarryOverColumn => this.Columns["IsFixedCarryOver"];
            public DataColumn FixedCarryOverAmountColumn => this.Columns["FixedCarryOverAmount"];
            public DataColumn PercentCarryOverAmountColumn => this.Columns["PercentCarryOverAmount"];
            public tblTimeOffTypeRow NewtblTimeOffTypeRow() => (tblTimeOffTypeRow)this.NewRow();
            public void AddtblTimeOffTypeRow(tblTimeOffTypeRow row) => this.Rows.Add(row);
            public tblTimeOffTypeRow AddtblTimeOffTypeRow(Guid TimeOffTypeID, string DisplayName, int Color, bool IsPaid, int MinimumSeniorityToQualify, int MaximumSeniorityToQualify, TimeSpan MinimumSchedulingLimit, TimeSpan MaximumSchedulingLimit, int MinimumSchedulingLimitIntervalType, int MaximumSchedulingLimitIntervalType, bool IsFixedAnnualAmount, TimeSpan FixedAnnualAmount, bool IsFixedAnnualAmountAccrued, double WorkedHoursPercentAmount, bool IsFixedCarryOver, TimeSpan FixedCarryOverAmount, double PercentCarryOverAmount) { var row = NewtblTimeOffTypeRow(); row.ItemArray = new object[] { TimeOffTypeID, DisplayName, Color, IsPaid, MinimumSeniorityToQualify, MaximumSeniorityToQualify, MinimumSchedulingLimit, MaximumSchedulingLimit, MinimumSchedulingLimitIntervalType, MaximumSchedulingLimitIntervalType, IsFixedAnnualAmount, FixedAnnualAmount, IsFixedAnnualAmountAccrued, WorkedHoursPercentAmount, IsFixedCarryOver, FixedCarryOverAmount, PercentCarryOverAmount }; this.Rows.Add(row); return row; }
            public void RemovetblTimeOffTypeRow(tblTimeOffTypeRow row) => this.Rows.Remove(row);
            public tblTimeOffTypeRow FindByTimeOffTypeID(Guid TimeOffTypeID) => (tblTimeOffTypeRow)this.Rows.Find(new object[] { TimeOffTypeID });
            public event tblTimeOffTypeRowChangeEventHandler tblTimeOffTypeRowChanged;
            public event tblTimeOffTypeRowChangeEventHandler tblTimeOffTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblTimeOffTypeRowChanged?.Invoke(this, new tblTimeOffTypeRowChangeEvent((tblTimeOffTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblTimeOffTypeRowDeleted?.Invoke(this, new tblTimeOffTypeRowChangeEvent((tblTimeOffTypeRow)e.Row, e.Action)); }
        }
        public partial class tblTimeOffTypeRow : DataRow {
            internal tblTimeOffTypeRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeOffTypeID { get => (Guid)this["TimeOffTypeID"]; set => this["TimeOffTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public int Color { get => (int)this["Color"]; set => this["Color"] = value; }
            public bool IsColorNull() => this.IsNull("Color");
            public void SetColorNull() => this["Color"] = DBNull.Value;
            public bool IsPaid { get => (bool)this["IsPaid"]; set => this["IsPaid"] = value; }
            public bool IsIsPaidNull() => this.IsNull("IsPaid");
            public void SetIsPaidNull() => this["IsPaid"] = DBNull.Value;
            public int MinimumSeniorityToQualify { get => (int)this["MinimumSeniorityToQualify"]; set => this["MinimumSeniorityToQualify"] = value; }
            public bool IsMinimumSeniorityToQualifyNull() => this.IsNull("MinimumSeniorityToQualify");
            public int MaximumSeniorityToQualify { get => (int)this["MaximumSeniorityToQualify"]; set => this["MaximumSeniorityToQualify"] = value; }
            public bool IsMaximumSeniorityToQualifyNull() => this.IsNull("MaximumSeniorityToQualify");
            public TimeSpan MinimumSchedulingLimit { get => (TimeSpan)this["MinimumSchedulingLimit"]; set => this["MinimumSchedulingLimit"] = value; }
            public bool IsMinimumSchedulingLimitNull() => this.IsNull("MinimumSchedulingLimit");
            public TimeSpan MaximumSchedulingLimit { get => (TimeSpan)this["MaximumSchedulingLimit"]; set => this["MaximumSchedulingLimit"] = value; }
            public bool IsMaximumSchedulingLimitNull() => this.IsNull("MaximumSchedulingLimit");
            public int MinimumSchedulingLimitIntervalType { get => (int)this["MinimumSchedulingLimitIntervalType"]; set => this["MinimumSchedulingLimitIntervalType"] = value; }
            public int MaximumSchedulingLimitIntervalType { get => (int)this["MaximumSchedulingLimitIntervalType"]; set => this["MaximumSchedulingLimitIntervalType"] = value; }
            public bool IsFixedAnnualAmount { get => (bool)this["IsFixedAnnualAmount"]; set => this["IsFixedAnnualAmount"] = value; }
            public bool IsIsFixedAnnualAmountNull() => this.IsNull("IsFixedAnnualAmount");
            public TimeSpan FixedAnnualAmount { get => (TimeSpan)this["FixedAnnualAmount"]; set => this["FixedAnnualAmount"] = value; }
            public bool IsFixedAnnualAmountNull() => this.IsNull("FixedAnnualAmount");
            public bool IsFixedAnnualAmountAccrued { get => (bool)this["IsFixedAnnualAmountAccrued"]; set => this["IsFixedAnnualAmountAccrued"] = value; }
            public bool IsIsFixedAnnualAmountAccruedNull() => this.IsNull("IsFixedAnnualAmountAccrued");
            public double WorkedHoursPercentAmount { get => (double)this["WorkedHoursPercentAmount"]; set => this["WorkedHoursPercentAmount"] = value; }
            public jaltaRen.CCS.Common.Accrual.AccrualMethod FixedAnnualAmountAccrualMethod { get => (jaltaRen.CCS.Common.Accrual.AccrualMethod)(byte)this["FixedAnnualAmountAccrualMethod"]; set => this["FixedAnnualAmountAccrualMethod"] = (byte)value; }
            public bool IsFixedAnnualAmountAccrualMethodNull() => this.IsNull("FixedAnnualAmountAccrualMethod");
            public bool IsWorkedHoursPercentAmountNull() => this.IsNull("WorkedHoursPercentAmount");
            public bool IsFixedCarryOver { get => (bool)this["IsFixedCarryOver"]; set => this["IsFixedCarryOver"] = value; }
            public bool IsIsFixedCarryOverNull() => this.IsNull("IsFixedCarryOver");
            public TimeSpan FixedCarryOverAmount { get => (TimeSpan)this["FixedCarryOverAmount"]; set => this["FixedCarryOverAmount"] = value; }
            public bool IsFixedCarryOverAmountNull() => this.IsNull("FixedCarryOverAmount");
            public double PercentCarryOverAmount { get => (double)this["PercentCarryOverAmount"]; set => this["PercentCarryOverAmount"] = value; }
            public bool IsPercentCarryOverAmountNull() => this.IsNull("PercentCarryOverAmount");
        }
        public class tblTimeOffTypeRowChangeEvent : EventArgs {
            public tblTimeOffTypeRowChangeEvent(tblTimeOffTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblTimeOffTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblTimeOffTypeRowChangeEventHandler(object sender, tblTimeOffTypeRowChangeEvent e);
        public partial class tblTimeOffOverrideDataTable : CCSDataTable<tblTimeOffOverrideRow> {
            public tblTimeOffOverrideDataTable() : base("tblTimeOffOverride", "EmployeeID TimeOffTypeID", "EmployeeID", typeof(Guid), "TimeOffTypeID", typeof(Guid)) { }
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn TimeOffTypeIDColumn => this.Columns["TimeOffTypeID"];
            public tblTimeOffOverrideRow NewtblTimeOffOverrideRow() => (tblTimeOffOverrideRow)this.NewRow();
            public void AddtblTimeOffOverrideRow(tblTimeOffOverrideRow row) => this.Rows.Add(row);
            public tblTimeOffOverrideRow AddtblTimeOffOverrideRow(Guid EmployeeID, Guid TimeOffTypeID) { var row = NewtblTimeOffOverrideRow(); row.ItemArray = new object[] { EmployeeID, TimeOffTypeID }; this.Rows.Add(row); return row; }
            public void RemovetblTimeOffOverrideRow(tblTimeOffOverrideRow row) => this.Rows.Remove(row);
            public tblTimeOffOverrideRow FindByEmployeeIDTimeOffTypeID(Guid EmployeeID, Guid TimeOffTypeID) => (tblTimeOffOverrideRow)this.Rows.Find(new object[] { EmployeeID, TimeOffTypeID });
            public event tblTimeOffOverrideRowChangeEventHandler tblTimeOffOverrideRowChanged;
            public event tblTimeOffOverrideRowChangeEventHandler tblTimeOffOverrideRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblTimeOffOverrideRowChanged?.Invoke(this, new tblTimeOffOverrideRowChangeEvent((tblTimeOffOverrideRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblTimeOffOverrideRowDeleted?.Invoke(this, new tblTimeOffOverrideRowChangeEvent((tblTimeOffOverrideRow)e.Row, e.Action)); }
        }
        public partial class tblTimeOffOverrideRow : DataRow {
            internal tblTimeOffOverrideRow(DataRowBuilder rb) : base(rb) { }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public Guid TimeOffTypeID { get => (Guid)this["TimeOffTypeID"]; set => this["TimeOffTypeID"] = value; }
        }
        public class tblTimeOffOverrideRowChangeEvent : EventArgs {
            public tblTimeOffOverrideRowChangeEvent(tblTimeOffOverrideRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblTimeOffOverrideRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblTimeOffOverrideRowChangeEventHandler(object sender, tblTimeOffOverrideRowChangeEvent e);
        public partial class tblOvertimeTypeDataTable : CCSDataTable<tblOvertimeTypeRow> {
            public tblOvertimeTypeDataTable() : base("tblOvertimeType", "OvertimeTypeID", "OvertimeTypeID", typeof(Guid), "DisplayName", typeof(string), "Color", typeof(int), "RateMultiplier", typeof(float), "IsTimeWorkedTriggered", typeof(bool), "DailyTimeWorked", typeof(TimeSpan), "WeeklyTimeWorked", typeof(TimeSpan), "IsDayOfWeekTriggered", typeof(bool), "Sunday", typeof(bool), "Monday", typeof(bool), "Tuesday", typeof(bool), "Wednesday", typeof(bool), "Thursday", typeof(bool), "Friday", typeof(bool), "Saturday", typeof(bool), "IsDayOfYearTriggered", typeof(bool), "DayOfYear", typeof(DateTime), "IsHolidayTriggered", typeof(bool), "HolidayID", typeof(Guid)) { }
            public DataColumn OvertimeTypeIDColumn => this.Columns["OvertimeTypeID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ColorColumn => this.Columns["Color"];
            public DataColumn RateMultiplierColumn => this.Columns["RateMultiplier"];
            public DataColumn IsTimeWorkedTriggeredColumn => this.Columns["IsTimeWorkedTriggered"];
            public DataColumn DailyTimeWorkedColumn => this.Columns["DailyTimeWorked"];
            public DataColumn WeeklyTimeWorkedColumn => this.Columns["WeeklyTimeWorked"];
            public DataColumn IsDayOfWeekTriggeredColumn => this.Columns["IsDayOfWeekTriggered"];
            public DataColumn SundayColumn => this.Columns["Sunday"];
            public DataColumn MondayColumn => this.Columns["Monday"];
            public DataColumn TuesdayColumn => this.Columns["Tuesday"];
            public DataColumn WednesdayColumn => this.Columns["Wednesday"];
            public DataColumn ThursdayColumn => this.Columns["Thursday"];
            public DataColumn FridayColumn => this.Columns["Friday"];
            public DataColumn SaturdayColumn => this.Columns["Saturday"];
            public DataColumn IsDayOfYearTriggeredColumn => this.Columns["IsDayOfYearTriggered"];
            public DataColumn DayOfYearColumn => this.Columns["DayOfYear"];
            public DataColumn IsHolidayTriggeredColumn => this.Columns["IsHolidayTriggered"];
            public DataColumn HolidayIDColumn => this.Columns["HolidayID"];
            public tblOvertimeTypeRow NewtblOvertimeTypeRow() => (tblOvertimeTypeRow)this.NewRow();
            public void AddtblOvertimeTypeRow(tblOvertimeTypeRow row) => this.Rows.Add(row);
            public tblOvertimeTypeRow AddtblOvertimeTypeRow(Guid OvertimeTypeID, string DisplayName, int Color, float RateMultiplier, bool IsTimeWorkedTriggered, TimeSpan DailyTimeWorked, TimeSpan WeeklyTimeWorked, bool IsDayOfWeekTriggered, bool Sunday, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool IsDayOfYearTriggered, DateTime DayOfYear, bool IsHolidayTriggered, Guid HolidayID) { var row = NewtblOvertimeTypeRow(); row.ItemArray = new object[] { OvertimeTypeID, DisplayName, Color, RateMultiplier, IsTimeWorkedTriggered, DailyTimeWorked, WeeklyTimeWorked, IsDayOfWeekTriggered, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, IsDayOfYearTriggered, DayOfYear, IsHolidayTriggered, HolidayID }; this.Rows.Add(row); return row; }
            public void RemovetblOvertimeTypeRow(tblOvertimeTypeRow row) => this.Rows.Remove(row);
            public tblOvertimeTypeRow FindByOvertimeTypeID(Guid OvertimeTypeID) => (tblOvertimeTypeRow)this.Rows.Find(new object[] { OvertimeTypeID });
            public event tblOvertimeTypeRowChangeEventHandler tblOvertimeTypeRowChanged;
            public event tblOvertimeTypeRowChangeEventHandler tblOvertimeTypeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblOvertimeTypeRowChanged?.Invoke(this, new tblOvertimeTypeRowChangeEvent((tblOvertimeTypeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblOvertimeTypeRowDeleted?.Invoke(this, new tblOvertimeTypeRowChangeEvent((tblOvertimeTypeRow)e.Row, e.Action)); }
        }
        public partial class tblOvertimeTypeRow : DataRow {
            internal tblOvertimeTypeRow(DataRowBuilder rb) : base(rb) { }
            public Guid OvertimeTypeID { get => (Guid)this["OvertimeTypeID"]; set => this["OvertimeTypeID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public int Color { get => (int)this["Color"]; set => this["Color"] = value; }
            public bool IsColorNull() => this.IsNull("Color");
            public void SetColorNull() => this["Color"] = DBNull.Value;
            public float RateMultiplier { get => (float)this["RateMultiplier"]; set => this["RateMultiplier"] = value; }
            public bool IsRateMultiplierNull() => this.IsNull("RateMultiplier");
            public void SetRateMultiplierNull() => this["RateMultiplier"] = DBNull.Value;
            public bool IsTimeWorkedTriggered { get => (bool)this["IsTimeWorkedTriggered"]; set => this["IsTimeWorkedTriggered"] = value; }
            public bool IsIsTimeWorkedTriggeredNull() => this.IsNull("IsTimeWorkedTriggered");
            public void SetIsTimeWorkedTriggeredNull() => this["IsTimeWorkedTriggered"] = DBNull.Value;
            public TimeSpan DailyTimeWorked { get => (TimeSpan)this["DailyTimeWorked"]; set => this["DailyTimeWorked"] = value; }
            public bool IsDailyTimeWorkedNull() => this.IsNull("DailyTimeWorked");
            public void SetDailyTimeWorkedNull() => this["DailyTimeWorked"] = DBNull.Value;
            public TimeSpan WeeklyTimeWorked { get => (TimeSpan)this["WeeklyTimeWorked"]; set => this["WeeklyTimeWorked"] = value; }
            public bool IsWeeklyTimeWorkedNull() => this.IsNull("WeeklyTimeWorked");
            public void SetWeeklyTimeWorkedNull() => this["WeeklyTimeWorked"] = DBNull.Value;
            public bool IsDayOfWeekTriggered { get => (bool)this["IsDayOfWeekTriggered"]; set => this["IsDayOfWeekTriggered"] = value; }
            public bool IsIsDayOfWeekTriggeredNull() => this.IsNull("IsDayOfWeekTriggered");
            public void SetIsDayOfWeekTriggeredNull() => this["IsDayOfWeekTriggered"] = DBNull.Value;
            public bool Sunday { get => (bool)this["Sunday"]; set => this["Sunday"] = value; }
            public bool IsSundayNull() => this.IsNull("Sunday");
            public void SetSundayNull() => this["Sunday"] = DBNull.Value;
            public bool Monday { get => (bool)this["Monday"]; set => this["Monday"] = value; }
            public bool IsMondayNull() => this.IsNull("Monday");
            public void SetMondayNull() => this["Monday"] = DBNull.Value;
            public bool Tuesday { get => (bool)this["Tuesday"]; set => this["Tuesday"] = value; }
            public bool IsTuesdayNull() => this.IsNull("Tuesday");
            public void SetTuesdayNull() => this["Tuesday"] = DBNull.Value;
            public bool Wednesday { get => (bool)this["Wednesday"]; set => this["Wednesday"] = value; }
            public bool IsWednesdayNull() => this.IsNull("Wednesday");
            public void SetWednesdayNull() => this["Wednesday"] = DBNull.Value;
            public bool Thursday { get => (bool)this["Thursday"]; set => this["Thursday"] = value; }
            public bool IsThursdayNull() => this.IsNull("Thursday");
            public void SetThursdayNull() => this["Thursday"] = DBNull.Value;
            public bool Friday { get => (bool)this["Friday"]; set => this["Friday"] = value; }
            public bool IsFridayNull() => this.IsNull("Friday");
            public void SetFridayNull() => this["Friday"] = DBNull.Value;
            public bool Saturday { get => (bool)this["Saturday"]; set => this["Saturday"] = value; }
            public bool IsSaturdayNull() => this.IsNull("Saturday");
            public void SetSaturdayNull() => this["Saturday"] = DBNull.Value;
            public bool IsDayOfYearTriggered { get => (bool)this["IsDayOfYearTriggered"]; set => this["IsDayOfYearTriggered"] = value; }
            public bool IsIsDayOfYearTriggeredNull() => this.IsNull("IsDayOfYearTriggered");
            public void SetIsDayOfYearTriggeredNull() => this["IsDayOfYearTriggered"] = DBNull.Value;
            public DateTime DayOfYear { get => (DateTime)this["DayOfYear"]; set => this["DayOfYear"] = value; }
            public bool IsDayOfYearNull() => this.IsNull("DayOfYear");
            public void SetDayOfYearNull() => this["DayOfYear"] = DBNull.Value;
            public bool IsHolidayTriggered { get => (bool)this["IsHolidayTriggered"]; set => this["IsHolidayTriggered"] = value; }
            public bool IsIsHolidayTriggeredNull() => this.IsNull("IsHolidayTriggered");
            public void SetIsHolidayTriggeredNull() => this["IsHolidayTriggered"] = DBNull.Value;
            public Guid HolidayID { get => (Guid)this["HolidayID"]; set => this["HolidayID"] = value; }
            public bool IsHolidayIDNull() => this.IsNull("HolidayID");
            public void SetHolidayIDNull() => this["HolidayID"] = DBNull.Value;
        }
        public class tblOvertimeTypeRowChangeEvent : EventArgs {
            public tblOvertimeTypeRowChangeEvent(tblOvertimeTypeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblOvertimeTypeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblOvertimeTypeRowChangeEventHandler(object sender, tblOvertimeTypeRowChangeEvent e);
        public partial class tblHolidayDataTable : CCSDataTable<tblHolidayRow> {
            public tblHolidayDataTable() : base("tblHoliday", "HolidayID", "HolidayID", typeof(Guid), "DisplayName", typeof(string), "Enabled", typeof(bool), "IsCalculated", typeof(bool), "IsEveryDate", typeof(bool), "IsEveryPattern", typeof(bool), "CalculationType", typeof(int), "Month", typeof(int), "Day", typeof(int), "Marker", typeof(int), "MarkerMonth", typeof(int), "Count", typeof(int)) { }
            public DataColumn HolidayIDColumn => this.Columns["HolidayID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn EnabledColumn => this.Columns["Enabled"];
            public DataColumn IsCalculatedColumn => this.Columns["IsCalculated"];
            public DataColumn IsEveryDateColumn => this.Columns["IsEveryDate"];
            public DataColumn IsEveryPatternColumn => this.Columns["IsEveryPattern"];
            public DataColumn CalculationTypeColumn => this.Columns["CalculationType"];
            public DataColumn MonthColumn => this.Columns["Month"];
            public DataColumn DayColumn => this.Columns["Day"];
            public DataColumn MarkerColumn => this.Columns["Marker"];
            public DataColumn MarkerMonthColumn => this.Columns["MarkerMonth"];
            public DataColumn CountColumn => this.Columns["Count"];
            public tblHolidayRow NewtblHolidayRow() => (tblHolidayRow)this.NewRow();
            public void AddtblHolidayRow(tblHolidayRow row) => this.Rows.Add(row);
            public tblHolidayRow AddtblHolidayRow(Guid HolidayID, string DisplayName, bool Enabled, bool IsCalculated, bool IsEveryDate, bool IsEveryPattern, int CalculationType, int Month, int Day, int Marker, int MarkerMonth, int Count) { var row = NewtblHolidayRow(); row.ItemArray = new object[] { HolidayID, DisplayName, Enabled, IsCalculated, IsEveryDate, IsEveryPattern, CalculationType, Month, Day, Marker, MarkerMonth, Count }; this.Rows.Add(row); return row; }
            public void RemovetblHolidayRow(tblHolidayRow row) => this.Rows.Remove(row);
            public tblHolidayRow FindByHolidayID(Guid HolidayID) => (tblHolidayRow)this.Rows.Find(new object[] { HolidayID });
            public event tblHolidayRowChangeEventHandler tblHolidayRowChanged;
            public event tblHolidayRowChangeEventHandler tblHolidayRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblHolidayRowChanged?.Invoke(this, new tblHolidayRowChangeEvent((tblHolidayRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblHolidayRowDeleted?.Invoke(this, new tblHolidayRowChangeEvent((tblHolidayRow)e.Row, e.Action)); }
        }
        public partial class tblHolidayRow : DataRow {
            internal tblHolidayRow(DataRowBuilder rb) : base(rb) { }
            public Guid HolidayID { get => (Guid)this["HolidayID"]; set => this["HolidayID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public bool Enabled { get => (bool)this["Enabled"]; set => this["Enabled"] = value; }
            public bool IsEnabledNull() => this.IsNull("Enabled");
            public void SetEnabledNull() => this["Enabled"] = DBNull.Value;
            public bool IsCalculated { get => (bool)this["IsCalculated"]; set => this["IsCalculated"] = value; }
            public bool IsIsCalculatedNull() => this.IsNull("IsCalculated");
            public void SetIsCalculatedNull() => this["IsCalculated"] = DBNull.Value;
            public bool IsEveryDate { get => (bool)this["IsEveryDate"]; set => this["IsEveryDate"] = value; }
            public bool IsIsEveryDateNull() => this.IsNull("IsEveryDate");
            public void SetIsEveryDateNull() => this["IsEveryDate"] = DBNull.Value;
            public bool IsEveryPattern { get => (bool)this["IsEveryPattern"]; set => this["IsEveryPattern"] = value; }
            public bool IsIsEveryPatternNull() => this.IsNull("IsEveryPattern");
            public void SetIsEveryPatternNull() => this["IsEveryPattern"] = DBNull.Value;
            public int CalculationType { get => (int)this["CalculationType"]; set => this["CalculationType"] = value; }
            public bool IsCalculationTypeNull() => this.IsNull("CalculationType");
            public void SetCalculationTypeNull() => this["CalculationType"] = DBNull.Value;
            public int Month { get => (int)this["Month"]; set => this["Month"] = value; }
            public bool IsMonthNull() => this.IsNull("Month");
            public void SetMonthNull() => this["Month"] = DBNull.Value;
            public int Day { get => (int)this["Day"]; set => this["Day"] = value; }
            public bool IsDayNull() => this.IsNull("Day");
            public void SetDayNull() => this["Day"] = DBNull.Value;
            public int Marker { get => (int)this["Marker"]; set => this["Marker"] = value; }
            public bool IsMarkerNull() => this.IsNull("Marker");
            public void SetMarkerNull() => this["Marker"] = DBNull.Value;
            public int MarkerMonth { get => (int)this["MarkerMonth"]; set => this["MarkerMonth"] = value; }
            public bool IsMarkerMonthNull() => this.IsNull("MarkerMonth");
            public void SetMarkerMonthNull() => this["MarkerMonth"] = DBNull.Value;
            public int Count { get => (int)this["Count"]; set => this["Count"] = value; }
            public bool IsCountNull() => this.IsNull("Count");
            public void SetCountNull() => this["Count"] = DBNull.Value;
        }
        public class tblHolidayRowChangeEvent : EventArgs {
            public tblHolidayRowChangeEvent(tblHolidayRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblHolidayRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblHolidayRowChangeEventHandler(object sender, tblHolidayRowChangeEvent e);
        public partial class tblPreferenceDataTable : CCSDataTable<tblPreferenceRow> {
            public tblPreferenceDataTable() : base("tblPreference", "PreferenceID", "PreferenceID", typeof(short), "Value", typeof(string)) { }
            public DataColumn PreferenceIDColumn => this.Columns["PreferenceID"];
            public DataColumn ValueColumn => this.Columns["Value"];
            public tblPreferenceRow NewtblPreferenceRow() => (tblPreferenceRow)this.NewRow();
            public void AddtblPreferenceRow(tblPreferenceRow row) => this.Rows.Add(row);
            public tblPreferenceRow AddtblPreferenceRow(short PreferenceID, string Value) { var row = NewtblPreferenceRow(); row.ItemArray = new object[] { PreferenceID, Value }; this.Rows.Add(row); return row; }
            public void RemovetblPreferenceRow(tblPreferenceRow row) => this.Rows.Remove(row);
            public tblPreferenceRow FindByPreferenceID(short PreferenceID) => (tblPreferenceRow)this.Rows.Find(new object[] { PreferenceID });
            public event tblPreferenceRowChangeEventHandler tblPreferenceRowChanged;
            public event tblPreferenceRowChangeEventHandler tblPreferenceRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblPreferenceRowChanged?.Invoke(this, new tblPreferenceRowChangeEvent((tblPreferenceRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblPreferenceRowDeleted?.Invoke(this, new tblPreferenceRowChangeEvent((tblPreferenceRow)e.Row, e.Action)); }
        }
        public partial class tblPreferenceRow : DataRow {
            internal tblPreferenceRow(DataRowBuilder rb) : base(rb) { }
            public short PreferenceID { get => (short)this["PreferenceID"]; set => this["PreferenceID"] = value; }
            public string Value { get => (string)this["Value"]; set => this["Value"] = value; }
            public bool IsValueNull() => this.IsNull("Value");
            public void SetValueNull() => this["Value"] = DBNull.Value;
        }
        public class tblPreferenceRowChangeEvent : EventArgs {
            public tblPreferenceRowChangeEvent(tblPreferenceRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblPreferenceRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblPreferenceRowChangeEventHandler(object sender, tblPreferenceRowChangeEvent e);
        public partial class tblReasonCodeDataTable : CCSDataTable<tblReasonCodeRow> {
            public tblReasonCodeDataTable() : base("tblReasonCode", "Pkey", "Pkey", typeof(Guid), "Name", typeof(string), "IsMKB", typeof(bool)) { }
            public DataColumn PkeyColumn => this.Columns["Pkey"];
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn IsMKBColumn => this.Columns["IsMKB"];
            public tblReasonCodeRow NewtblReasonCodeRow() => (tblReasonCodeRow)this.NewRow();
            public void AddtblReasonCodeRow(tblReasonCodeRow row) => this.Rows.Add(row);
            public tblReasonCodeRow AddtblReasonCodeRow(Guid Pkey, string Name, bool IsMKB) { var row = NewtblReasonCodeRow(); row.ItemArray = new object[] { Pkey, Name, IsMKB }; this.Rows.Add(row); return row; }
            public void RemovetblReasonCodeRow(tblReasonCodeRow row) => this.Rows.Remove(row);
            public tblReasonCodeRow FindByPkey(Guid Pkey) => (tblReasonCodeRow)this.Rows.Find(new object[] { Pkey });
            public event tblReasonCodeRowChangeEventHandler tblReasonCodeRowChanged;
            public event tblReasonCodeRowChangeEventHandler tblReasonCodeRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblReasonCodeRowChanged?.Invoke(this, new tblReasonCodeRowChangeEvent((tblReasonCodeRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblReasonCodeRowDeleted?.Invoke(this, new tblReasonCodeRowChangeEvent((tblReasonCodeRow)e.Row, e.Action)); }
        }
        public partial class tblReasonCodeRow : DataRow {
            internal tblReasonCodeRow(DataRowBuilder rb) : base(rb) { }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public bool IsNameNull() => this.IsNull("Name");
            public void SetNameNull() => this["Name"] = DBNull.Value;
            public bool IsMKB { get => (bool)this["IsMKB"]; set => this["IsMKB"] = value; }
        }
        public class tblReasonCodeRowChangeEvent : EventArgs {
            public tblReasonCodeRowChangeEvent(tblReasonCodeRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblReasonCodeRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblReasonCodeRowChangeEventHandler(object sender, tblReasonCodeRowChangeEvent e);
        public partial class tblSupervisorDataTable : CCSDataTable<tblSupervisorRow> {
            public tblSupervisorDataTable() : base("tblSupervisor", "SupervisorID", "SupervisorID", typeof(Guid), "SupervisorName", typeof(string)) { }
            public DataColumn SupervisorIDColumn => this.Columns["SupervisorID"];
            public tblSupervisorRow NewtblSupervisorRow() => (tblSupervisorRow)this.NewRow();
            public void AddtblSupervisorRow(tblSupervisorRow row) => this.Rows.Add(row);
            public tblSupervisorRow AddtblSupervisorRow(Guid SupervisorID) { var row = NewtblSupervisorRow(); row.ItemArray = new object[] { SupervisorID }; this.Rows.Add(row); return row; }
            public void RemovetblSupervisorRow(tblSupervisorRow row) => this.Rows.Remove(row);
            public tblSupervisorRow FindBySupervisorID(Guid SupervisorID) => (tblSupervisorRow)this.Rows.Find(new object[] { SupervisorID });
            public event tblSupervisorRowChangeEventHandler tblSupervisorRowChanged;
            public event tblSupervisorRowChangeEventHandler tblSupervisorRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblSupervisorRowChanged?.Invoke(this, new tblSupervisorRowChangeEvent((tblSupervisorRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblSupervisorRowDeleted?.Invoke(this, new tblSupervisorRowChangeEvent((tblSupervisorRow)e.Row, e.Action)); }
        }
        public partial class tblSupervisorRow : DataRow {
            internal tblSupervisorRow(DataRowBuilder rb) : base(rb) { }
            public Guid SupervisorID { get => (Guid)this["SupervisorID"]; set => this["SupervisorID"] = value; }
            public string SupervisorName { get => (string)this["SupervisorName"]; set => this["SupervisorName"] = value; }
            public bool IsSupervisorNameNull() => this.IsNull("SupervisorName");
        }
        public class tblSupervisorRowChangeEvent : EventArgs {
            public tblSupervisorRowChangeEvent(tblSupervisorRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblSupervisorRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblSupervisorRowChangeEventHandler(object sender, tblSupervisorRowChangeEvent e);
        public partial class tblAdherenceParameterDataTable : CCSDataTable<tblAdherenceParameterRow> {
            public tblAdherenceParameterDataTable() : base("tblAdherenceParameter", "AdherenceParameterID", "AdherenceParameterID", typeof(Guid), "BeforeStart", typeof(TimeSpan), "AfterStart", typeof(TimeSpan), "BeforeEnd", typeof(TimeSpan), "AfterEnd", typeof(TimeSpan)) { }
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public DataColumn BeforeStartColumn => this.Columns["BeforeStart"];
            public DataColumn AfterStartColumn => this.Columns["AfterStart"];
            public DataColumn BeforeEndColumn => this.Columns["BeforeEnd"];
            public DataColumn AfterEndColumn => this.Columns["AfterEnd"];
            public tblAdherenceParameterRow NewtblAdherenceParameterRow() => (tblAdherenceParameterRow)this.NewRow();
            public void AddtblAdherenceParameterRow(tblAdherenceParameterRow row) => this.Rows.Add(row);
            public tblAdherenceParameterRow AddtblAdherenceParameterRow(Guid AdherenceParameterID, TimeSpan BeforeStart, TimeSpan AfterStart, TimeSpan BeforeEnd, TimeSpan AfterEnd) { var row = NewtblAdherenceParameterRow(); row.ItemArray = new object[] { AdherenceParameterID, BeforeStart, AfterStart, BeforeEnd, AfterEnd }; this.Rows.Add(row); return row; }
            public void RemovetblAdherenceParameterRow(tblAdherenceParameterRow row) => this.Rows.Remove(row);
            public tblAdherenceParameterRow FindByAdherenceParameterID(Guid AdherenceParameterID) => (tblAdherenceParameterRow)this.Rows.Find(new object[] { AdherenceParameterID });
            public event tblAdherenceParameterRowChangeEventHandler tblAdherenceParameterRowChanged;
            public event tblAdherenceParameterRowChangeEventHandler tblAdherenceParameterRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblAdherenceParameterRowChanged?.Invoke(this, new tblAdherenceParameterRowChangeEvent((tblAdherenceParameterRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblAdherenceParameterRowDeleted?.Invoke(this, new tblAdherenceParameterRowChangeEvent((tblAdherenceParameterRow)e.Row, e.Action)); }
        }
        public partial class tblAdherenceParameterRow : DataRow {
            internal tblAdherenceParameterRow(DataRowBuilder rb) : base(rb) { }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public TimeSpan BeforeStart { get => (TimeSpan)this["BeforeStart"]; set => this["BeforeStart"] = value; }
            public bool IsBeforeStartNull() => this.IsNull("BeforeStart");
            public void SetBeforeStartNull() => this["BeforeStart"] = DBNull.Value;
            public TimeSpan AfterStart { get => (TimeSpan)this["AfterStart"]; set => this["AfterStart"] = value; }
            public bool IsAfterStartNull() => this.IsNull("AfterStart");
            public void SetAfterStartNull() => this["AfterStart"] = DBNull.Value;
            public TimeSpan BeforeEnd { get => (TimeSpan)this["BeforeEnd"]; set => this["BeforeEnd"] = value; }
            public bool IsBeforeEndNull() => this.IsNull("BeforeEnd");
            public void SetBeforeEndNull() => this["BeforeEnd"] = DBNull.Value;
            public TimeSpan AfterEnd { get => (TimeSpan)this["AfterEnd"]; set => this["AfterEnd"] = value; }
            public bool IsAfterEndNull() => this.IsNull("AfterEnd");
            public void SetAfterEndNull() => this["AfterEnd"] = DBNull.Value;
            public tblAdherenceStateRow[] GettblAdherenceStateRows() => Array.ConvertAll(this.GetChildRows("tblAdherenceParameter_tblAdherenceState"), r => (tblAdherenceStateRow)r);
            public tblAdherenceParameterStateGroupRelationRow[] GettblAdherenceParameterStateGroupRelationRows() => Array.ConvertAll(this.GetChildRows("tblAdherenceParameter_tblAdherenceParameterStateGroupRelation"), r => (tblAdherenceParameterStateGroupRelationRow)r);
        }
        public class tblAdherenceParameterRowChangeEvent : EventArgs {
            public tblAdherenceParameterRowChangeEvent(tblAdherenceParameterRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblAdherenceParameterRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblAdherenceParameterRowChangeEventHandler(object sender, tblAdherenceParameterRowChangeEvent e);
        public partial class tblAdherenceParameterStateGroupRelationDataTable : CCSDataTable<tblAdherenceParameterStateGroupRelationRow> {
            public tblAdherenceParameterStateGroupRelationDataTable() : base("tblAdherenceParameterStateGroupRelation", "AdherenceParameterID StateGroupID", "AdherenceParameterID", typeof(Guid), "StateGroupID", typeof(Guid)) { }
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public DataColumn StateGroupIDColumn => this.Columns["StateGroupID"];
            public tblAdherenceParameterStateGroupRelationRow NewtblAdherenceParameterStateGroupRelationRow() => (tblAdherenceParameterStateGroupRelationRow)this.NewRow();
            public void AddtblAdherenceParameterStateGroupRelationRow(tblAdherenceParameterStateGroupRelationRow row) => this.Rows.Add(row);
            public tblAdherenceParameterStateGroupRelationRow AddtblAdherenceParameterStateGroupRelationRow(Guid AdherenceParameterID, Guid StateGroupID) { var row = NewtblAdherenceParameterStateGroupRelationRow(); row.ItemArray = new object[] { AdherenceParameterID, StateGroupID }; this.Rows.Add(row); return row; }
            public void RemovetblAdherenceParameterStateGroupRelationRow(tblAdherenceParameterStateGroupRelationRow row) => this.Rows.Remove(row);
            public tblAdherenceParameterStateGroupRelationRow FindByAdherenceParameterIDStateGroupID(Guid AdherenceParameterID, Guid StateGroupID) => (tblAdherenceParameterStateGroupRelationRow)this.Rows.Find(new object[] { AdherenceParameterID, StateGroupID });
            public event tblAdherenceParameterStateGroupRelationRowChangeEventHandler tblAdherenceParameterStateGroupRelationRowChanged;
            public event tblAdherenceParameterStateGroupRelationRowChangeEventHandler tblAdherenceParameterStateGroupRelationRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblAdherenceParameterStateGroupRelationRowChanged?.Invoke(this, new tblAdherenceParameterStateGroupRelationRowChangeEvent((tblAdherenceParameterStateGroupRelationRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblAdherenceParameterStateGroupRelationRowDeleted?.Invoke(this, new tblAdherenceParameterStateGroupRelationRowChangeEvent((tblAdherenceParameterStateGroupRelationRow)e.Row, e.Action)); }
        }
        public partial class tblAdherenceParameterStateGroupRelationRow : DataRow {
            internal tblAdherenceParameterStateGroupRelationRow(DataRowBuilder rb) : base(rb) { }
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public Guid StateGroupID { get => (Guid)this["StateGroupID"]; set => this["StateGroupID"] = value; }
            public tblStateGroupRow tblStateGroupRow { get => (tblStateGroupRow)this.GetParentRow("tblStateGroup_tblAdherenceParameterStateGroupRelation"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblStateGroup_tblAdherenceParameterStateGroupRelation"]); }
        }
        public class tblAdherenceParameterStateGroupRelationRowChangeEvent : EventArgs {
            public tblAdherenceParameterStateGroupRelationRowChangeEvent(tblAdherenceParameterStateGroupRelationRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblAdherenceParameterStateGroupRelationRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblAdherenceParameterStateGroupRelationRowChangeEventHandler(object sender, tblAdherenceParameterStateGroupRelationRowChangeEvent e);
        public partial class tblStateGroupDataTable : CCSDataTable<tblStateGroupRow> {
            public tblStateGroupDataTable() : base("tblStateGroup", "StateGroupID", "StateGroupID", typeof(Guid), "DisplayName", typeof(string)) { }
            public DataColumn StateGroupIDColumn => this.Columns["StateGroupID"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public tblStateGroupRow NewtblStateGroupRow() => (tblStateGroupRow)this.NewRow();
            public void AddtblStateGroupRow(tblStateGroupRow row) => this.Rows.Add(row);
            public tblStateGroupRow AddtblStateGroupRow(Guid StateGroupID, string DisplayName) { var row = NewtblStateGroupRow(); row.ItemArray = new object[] { StateGroupID, DisplayName }; this.Rows.Add(row); return row; }
            public void RemovetblStateGroupRow(tblStateGroupRow row) => this.Rows.Remove(row);
            public tblStateGroupRow FindByStateGroupID(Guid StateGroupID) => (tblStateGroupRow)this.Rows.Find(new object[] { StateGroupID });
            public event tblStateGroupRowChangeEventHandler tblStateGroupRowChanged;
            public event tblStateGroupRowChangeEventHandler tblStateGroupRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblStateGroupRowChanged?.Invoke(this, new tblStateGroupRowChangeEvent((tblStateGroupRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblStateGroupRowDeleted?.Invoke(this, new tblStateGroupRowChangeEvent((tblStateGroupRow)e.Row, e.Action)); }
        }
        public partial class tblStateGroupRow : DataRow {
            internal tblStateGroupRow(DataRowBuilder rb) : base(rb) { }
            public Guid StateGroupID { get => (Guid)this["StateGroupID"]; set => this["StateGroupID"] = value; }
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public tblAdherenceStateRow[] GettblAdherenceStateRows() => Array.ConvertAll(this.GetChildRows("tblStateGroup_tblAdherenceState"), r => (tblAdherenceStateRow)r);
        }
        public class tblStateGroupRowChangeEvent : EventArgs {
            public tblStateGroupRowChangeEvent(tblStateGroupRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblStateGroupRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblStateGroupRowChangeEventHandler(object sender, tblStateGroupRowChangeEvent e);
        public partial class tblAdherenceStateDataTable : CCSDataTable<tblAdherenceStateRow> {
            public tblAdherenceStateDataTable() : base("tblAdherenceState", "AdherenceStateID", "AdherenceStateID", typeof(Guid), "Pkey", typeof(Guid), "Name", typeof(string), "DisplayName", typeof(string), "ACDEvent", typeof(short), "ReasonCode", typeof(Guid), "AdherenceParameterID", typeof(Guid), "StateGroupID", typeof(Guid)) { }
            public DataColumn AdherenceStateIDColumn => this.Columns["AdherenceStateID"];
            public DataColumn PkeyColumn => this.Columns["Pkey"];
            public DataColumn NameColumn => this.Columns["Name"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public DataColumn ACDEventColumn => this.Columns["ACDEvent"];
            public DataColumn ReasonCodeColumn => this.Columns["ReasonCode"];
            public DataColumn AdherenceParameterIDColumn => this.Columns["AdherenceParameterID"];
            public DataColumn StateGroupIDColumn => this.Columns["StateGroupID"];
            public tblAdherenceStateRow NewtblAdherenceStateRow() => (tblAdherenceStateRow)this.NewRow();
            public void AddtblAdherenceStateRow(tblAdherenceStateRow row) => this.Rows.Add(row);
            public tblAdherenceStateRow AddtblAdherenceStateRow(Guid AdherenceStateID, Guid Pkey, string Name, string DisplayName, short ACDEvent, string ReasonCode, Guid AdherenceParameterID, tblStateGroupRow parentStateGroupID) { var row = NewtblAdherenceStateRow(); row.ItemArray = new object[] { AdherenceStateID, Pkey, Name, DisplayName, ACDEvent, ReasonCode, AdherenceParameterID, parentStateGroupID == null ? (object)DBNull.Value : parentStateGroupID["StateGroupID"] }; this.Rows.Add(row); return row; }
            public void RemovetblAdherenceStateRow(tblAdherenceStateRow row) => this.Rows.Remove(row);
            public tblAdherenceStateRow FindByAdherenceStateID(Guid AdherenceStateID) => (tblAdherenceStateRow)this.Rows.Find(new object[] { AdherenceStateID });
            public event tblAdherenceStateRowChangeEventHandler tblAdherenceStateRowChanged;
            public event tblAdherenceStateRowChangeEventHandler tblAdherenceStateRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblAdherenceStateRowChanged?.Invoke(this, new tblAdherenceStateRowChangeEvent((tblAdherenceStateRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblAdherenceStateRowDeleted?.Invoke(this, new tblAdherenceStateRowChangeEvent((tblAdherenceStateRow)e.Row, e.Action)); }
        }
        public partial class tblAdherenceStateRow : DataRow {
            internal tblAdherenceStateRow(DataRowBuilder rb) : base(rb) { }
            public Guid AdherenceStateID { get => (Guid)this["AdherenceStateID"]; set => this["AdherenceStateID"] = value; }
            public Guid Pkey { get => (Guid)this["Pkey"]; set => this["Pkey"] = value; }
            public bool IsPkeyNull() => this.IsNull("Pkey");
            public void SetPkeyNull() => this["Pkey"] = DBNull.Value;
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public bool IsNameNull() => this.IsNull("Name");
            public void SetNameNull() => this["Name"] = DBNull.Value;
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
            public short ACDEvent { get => (short)this["ACDEvent"]; set => this["ACDEvent"] = value; }
            public bool IsACDEventNull() => this.IsNull("ACDEvent");
            public void SetACDEventNull() => this["ACDEvent"] = DBNull.Value;
            public Guid ReasonCode { get => (Guid)this["ReasonCode"]; set => this["ReasonCode"] = value; }
            public bool IsReasonCodeNull() => this.IsNull("ReasonCode");
            public void SetReasonCodeNull() => this["ReasonCode"] = DBNull.Value;
            public Guid AdherenceParameterID { get => (Guid)this["AdherenceParameterID"]; set => this["AdherenceParameterID"] = value; }
            public bool IsAdherenceParameterIDNull() => this.IsNull("AdherenceParameterID");
            public void SetAdherenceParameterIDNull() => this["AdherenceParameterID"] = DBNull.Value;
            public Guid StateGroupID { get => (Guid)this["StateGroupID"]; set => this["StateGroupID"] = value; }
            public bool IsStateGroupIDNull() => this.IsNull("StateGroupID");
            public void SetStateGroupIDNull() => this["StateGroupID"] = DBNull.Value;
            public tblStateGroupRow tblStateGroupRow { get => (tblStateGroupRow)this.GetParentRow("tblStateGroup_tblAdherenceState"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblStateGroup_tblAdherenceState"]); }
        }
        public class tblAdherenceStateRowChangeEvent : EventArgs {
            public tblAdherenceStateRowChangeEvent(tblAdherenceStateRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblAdherenceStateRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblAdherenceStateRowChangeEventHandler(object sender, tblAdherenceStateRowChangeEvent e);
    }
}
