// The typed DataSet of the CCS time events (shifts, their breaks and jobs, time off, unavailability,
// shadows, recurrences, loaded schedules, forecasts, availability requests): the tables, columns,
// keys and relations its callers read and write; durations and offsets are TimeSpans.
namespace jaltaRen.CCS.Data
{
    using System;
    using System.Data;

    public partial class TimeEventData : DataSet {
        public TimeEventData() {
            this.DataSetName = "TimeEventData";
            this.Tables.Add(new tblPrimaryTimeEventDataTable());
            this.Tables.Add(new tblShiftTimeEventDataTable());
            this.Tables.Add(new tblTimeOffTimeEventDataTable());
            this.Tables.Add(new tblShadowTimeEventDataTable());
            this.Tables.Add(new tblEmbeddedTimeEventDataTable());
            this.Tables.Add(new tblRecurrenceDataTable());
            this.Tables.Add(new tblLoadedScheduleDataTable());
            this.Tables.Add(new tblForecastDataDataTable());
            this.Tables.Add(new tblEmployeeAvailabilityRequestDataTable());
            this.Tables.Add(new tblEmployeeAvailabilityRequestPeriodsDataTable());
            this.Tables.Add(new tblShiftBulletinBoardDataTable());
            this.Tables.Add(new tblInactiveRecurrenceConflictsDataTable());
            this.Relations.Add(new DataRelation("tblPrimaryTimeEvent_tblShiftTimeEvent", this.Tables["tblPrimaryTimeEvent"].Columns["TimeEventID"], this.Tables["tblShiftTimeEvent"].Columns["TimeEventID"], true));
            this.Relations.Add(new DataRelation("tblPrimaryTimeEvent_tblTimeOffTimeEvent", this.Tables["tblPrimaryTimeEvent"].Columns["TimeEventID"], this.Tables["tblTimeOffTimeEvent"].Columns["TimeEventID"], true));
            this.Relations.Add(new DataRelation("tblPrimaryTimeEvent_tblShadowTimeEvent", this.Tables["tblPrimaryTimeEvent"].Columns["TimeEventID"], this.Tables["tblShadowTimeEvent"].Columns["TimeEventID"], true));
            this.Relations.Add(new DataRelation("tblShiftTimeEvent_tblEmbeddedTimeEvent", this.Tables["tblShiftTimeEvent"].Columns["TimeEventID"], this.Tables["tblEmbeddedTimeEvent"].Columns["ParentShiftID"], true));
            this.Relations.Add(new DataRelation("tblRecurrence_tblPrimaryTimeEvent", this.Tables["tblRecurrence"].Columns["RecurrenceID"], this.Tables["tblPrimaryTimeEvent"].Columns["RecurrenceID"], false));
            this.Relations.Add(new DataRelation("tblLoadedSchedule_tblShiftTimeEvent", this.Tables["tblLoadedSchedule"].Columns["ScheduleID"], this.Tables["tblShiftTimeEvent"].Columns["ScheduleID"], false));
        }
        public tblPrimaryTimeEventDataTable tblPrimaryTimeEvent => (tblPrimaryTimeEventDataTable)this.Tables["tblPrimaryTimeEvent"];
        public tblShiftTimeEventDataTable tblShiftTimeEvent => (tblShiftTimeEventDataTable)this.Tables["tblShiftTimeEvent"];
        public tblTimeOffTimeEventDataTable tblTimeOffTimeEvent => (tblTimeOffTimeEventDataTable)this.Tables["tblTimeOffTimeEvent"];
        public tblShadowTimeEventDataTable tblShadowTimeEvent => (tblShadowTimeEventDataTable)this.Tables["tblShadowTimeEvent"];
        public tblEmbeddedTimeEventDataTable tblEmbeddedTimeEvent => (tblEmbeddedTimeEventDataTable)this.Tables["tblEmbeddedTimeEvent"];
        public tblRecurrenceDataTable tblRecurrence => (tblRecurrenceDataTable)this.Tables["tblRecurrence"];
        public tblLoadedScheduleDataTable tblLoadedSchedule => (tblLoadedScheduleDataTable)this.Tables["tblLoadedSchedule"];
        public tblForecastDataDataTable tblForecastData => (tblForecastDataDataTable)this.Tables["tblForecastData"];
        public tblEmployeeAvailabilityRequestDataTable tblEmployeeAvailabilityRequest => (tblEmployeeAvailabilityRequestDataTable)this.Tables["tblEmployeeAvailabilityRequest"];
        public tblEmployeeAvailabilityRequestPeriodsDataTable tblEmployeeAvailabilityRequestPeriods => (tblEmployeeAvailabilityRequestPeriodsDataTable)this.Tables["tblEmployeeAvailabilityRequestPeriods"];
        public tblShiftBulletinBoardDataTable tblShiftBulletinBoard => (tblShiftBulletinBoardDataTable)this.Tables["tblShiftBulletinBoard"];
        public tblInactiveRecurrenceConflictsDataTable tblInactiveRecurrenceConflicts => (tblInactiveRecurrenceConflictsDataTable)this.Tables["tblInactiveRecurrenceConflicts"];
        internal void InitVars() { }
        public partial class tblPrimaryTimeEventDataTable : CCSDataTable<tblPrimaryTimeEventRow> {
            public tblPrimaryTimeEventDataTable() : base("tblPrimaryTimeEvent", "TimeEventID", "TimeEventID", typeof(Guid), "EmployeeID", typeof(Guid), "StartDateTime", typeof(DateTime), "EndDateTime", typeof(DateTime), "EventType", typeof(byte), "RecurrenceID", typeof(Guid), "RecurrenceExempted", typeof(bool), "Notes", typeof(string), "Locked", typeof(bool)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn StartDateTimeColumn => this.Columns["StartDateTime"];
            public DataColumn EndDateTimeColumn => this.Columns["EndDateTime"];
            public DataColumn EventTypeColumn => this.Columns["EventType"];
            public DataColumn RecurrenceIDColumn => this.Columns["RecurrenceID"];
            public DataColumn RecurrenceExemptedColumn => this.Columns["RecurrenceExempted"];
            public DataColumn NotesColumn => this.Columns["Notes"];
            public DataColumn LockedColumn => this.Columns["Locked"];
            public tblPrimaryTimeEventRow NewtblPrimaryTimeEventRow() => (tblPrimaryTimeEventRow)this.NewRow();
            public void AddtblPrimaryTimeEventRow(tblPrimaryTimeEventRow row) => this.Rows.Add(row);
            public tblPrimaryTimeEventRow AddtblPrimaryTimeEventRow(Guid TimeEventID, Guid EmployeeID, DateTime StartDateTime, DateTime EndDateTime, byte EventType, tblRecurrenceRow parentRecurrenceID, bool RecurrenceExempted, string Notes, bool Locked) { var row = NewtblPrimaryTimeEventRow(); row.ItemArray = new object[] { TimeEventID, EmployeeID, StartDateTime, EndDateTime, EventType, parentRecurrenceID == null ? (object)DBNull.Value : parentRecurrenceID["RecurrenceID"], RecurrenceExempted, Notes, Locked }; this.Rows.Add(row); return row; }
            public void RemovetblPrimaryTimeEventRow(tblPrimaryTimeEventRow row) => this.Rows.Remove(row);
            public tblPrimaryTimeEventRow FindByTimeEventID(Guid TimeEventID) => (tblPrimaryTimeEventRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblPrimaryTimeEventRowChangeEventHandler tblPrimaryTimeEventRowChanged;
            public event tblPrimaryTimeEventRowChangeEventHandler tblPrimaryTimeEventRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblPrimaryTimeEventRowChanged?.Invoke(this, new tblPrimaryTimeEventRowChangeEvent((tblPrimaryTimeEventRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblPrimaryTimeEventRowDeleted?.Invoke(this, new tblPrimaryTimeEventRowChangeEvent((tblPrimaryTimeEventRow)e.Row, e.Action)); }
        }
        public partial class tblPrimaryTimeEventRow : DataRow {
            internal tblPrimaryTimeEventRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public bool IsEmployeeIDNull() => this.IsNull("EmployeeID");
            public void SetEmployeeIDNull() => this["EmployeeID"] = DBNull.Value;
            public DateTime StartDateTime { get => (DateTime)this["StartDateTime"]; set => this["StartDateTime"] = value; }
            public bool IsStartDateTimeNull() => this.IsNull("StartDateTime");
            public void SetStartDateTimeNull() => this["StartDateTime"] = DBNull.Value;
            public DateTime EndDateTime { get => (DateTime)this["EndDateTime"]; set => this["EndDateTime"] = value; }
            public bool IsEndDateTimeNull() => this.IsNull("EndDateTime");
            public void SetEndDateTimeNull() => this["EndDateTime"] = DBNull.Value;
            public byte EventType { get => (byte)this["EventType"]; set => this["EventType"] = value; }
            public bool IsEventTypeNull() => this.IsNull("EventType");
            public void SetEventTypeNull() => this["EventType"] = DBNull.Value;
            public Guid RecurrenceID { get => (Guid)this["RecurrenceID"]; set => this["RecurrenceID"] = value; }
            public bool IsRecurrenceIDNull() => this.IsNull("RecurrenceID");
            public void SetRecurrenceIDNull() => this["RecurrenceID"] = DBNull.Value;
            public bool RecurrenceExempted { get => (bool)this["RecurrenceExempted"]; set => this["RecurrenceExempted"] = value; }
            public bool IsRecurrenceExemptedNull() => this.IsNull("RecurrenceExempted");
            public void SetRecurrenceExemptedNull() => this["RecurrenceExempted"] = DBNull.Value;
            public string Notes { get => (string)this["Notes"]; set => this["Notes"] = value; }
            public bool IsNotesNull() => this.IsNull("Notes");
            public void SetNotesNull() => this["Notes"] = DBNull.Value;
            public bool Locked { get => (bool)this["Locked"]; set => this["Locked"] = value; }
            public bool IsLockedNull() => this.IsNull("Locked");
            public void SetLockedNull() => this["Locked"] = DBNull.Value;
            public tblShiftTimeEventRow[] GettblShiftTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblPrimaryTimeEvent_tblShiftTimeEvent"), r => (tblShiftTimeEventRow)r);
            public tblTimeOffTimeEventRow[] GettblTimeOffTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblPrimaryTimeEvent_tblTimeOffTimeEvent"), r => (tblTimeOffTimeEventRow)r);
            public tblShadowTimeEventRow[] GettblShadowTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblPrimaryTimeEvent_tblShadowTimeEvent"), r => (tblShadowTimeEventRow)r);
            public tblRecurrenceRow tblRecurrenceRow { get => (tblRecurrenceRow)this.GetParentRow("tblRecurrence_tblPrimaryTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblRecurrence_tblPrimaryTimeEvent"]); }
        }
        public class tblPrimaryTimeEventRowChangeEvent : EventArgs {
            public tblPrimaryTimeEventRowChangeEvent(tblPrimaryTimeEventRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblPrimaryTimeEventRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblPrimaryTimeEventRowChangeEventHandler(object sender, tblPrimaryTimeEventRowChangeEvent e);
        public partial class tblShiftTimeEventDataTable : CCSDataTable<tblShiftTimeEventRow> {
            public tblShiftTimeEventDataTable() : base("tblShiftTimeEvent", "TimeEventID", "TimeEventID", typeof(Guid), "ScheduleID", typeof(Guid), "ShiftTypeID", typeof(Guid), "BidStatus", typeof(short)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public DataColumn BidStatusColumn => this.Columns["BidStatus"];
            public tblShiftTimeEventRow NewtblShiftTimeEventRow() => (tblShiftTimeEventRow)this.NewRow();
            public void AddtblShiftTimeEventRow(tblShiftTimeEventRow row) => this.Rows.Add(row);
            public tblShiftTimeEventRow AddtblShiftTimeEventRow(tblPrimaryTimeEventRow parentTimeEventID, tblLoadedScheduleRow parentScheduleID, Guid ShiftTypeID, short BidStatus) { var row = NewtblShiftTimeEventRow(); row.ItemArray = new object[] { parentTimeEventID == null ? (object)DBNull.Value : parentTimeEventID["TimeEventID"], parentScheduleID == null ? (object)DBNull.Value : parentScheduleID["ScheduleID"], ShiftTypeID, BidStatus }; this.Rows.Add(row); return row; }
            public void RemovetblShiftTimeEventRow(tblShiftTimeEventRow row) => this.Rows.Remove(row);
            public tblShiftTimeEventRow FindByTimeEventID(Guid TimeEventID) => (tblShiftTimeEventRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblShiftTimeEventRowChangeEventHandler tblShiftTimeEventRowChanged;
            public event tblShiftTimeEventRowChangeEventHandler tblShiftTimeEventRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftTimeEventRowChanged?.Invoke(this, new tblShiftTimeEventRowChangeEvent((tblShiftTimeEventRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftTimeEventRowDeleted?.Invoke(this, new tblShiftTimeEventRowChangeEvent((tblShiftTimeEventRow)e.Row, e.Action)); }
        }
        public partial class tblShiftTimeEventRow : DataRow {
            internal tblShiftTimeEventRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public bool IsScheduleIDNull() => this.IsNull("ScheduleID");
            public void SetScheduleIDNull() => this["ScheduleID"] = DBNull.Value;
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public bool IsShiftTypeIDNull() => this.IsNull("ShiftTypeID");
            public void SetShiftTypeIDNull() => this["ShiftTypeID"] = DBNull.Value;
            public short BidStatus { get => (short)this["BidStatus"]; set => this["BidStatus"] = value; }
            public bool IsBidStatusNull() => this.IsNull("BidStatus");
            public void SetBidStatusNull() => this["BidStatus"] = DBNull.Value;
            public tblPrimaryTimeEventRow tblPrimaryTimeEventRow { get => (tblPrimaryTimeEventRow)this.GetParentRow("tblPrimaryTimeEvent_tblShiftTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblPrimaryTimeEvent_tblShiftTimeEvent"]); }
            public tblEmbeddedTimeEventRow[] GettblEmbeddedTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblShiftTimeEvent_tblEmbeddedTimeEvent"), r => (tblEmbeddedTimeEventRow)r);
            public tblLoadedScheduleRow tblLoadedScheduleRow { get => (tblLoadedScheduleRow)this.GetParentRow("tblLoadedSchedule_tblShiftTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblLoadedSchedule_tblShiftTimeEvent"]); }
        }
        public class tblShiftTimeEventRowChangeEvent : EventArgs {
            public tblShiftTimeEventRowChangeEvent(tblShiftTimeEventRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftTimeEventRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftTimeEventRowChangeEventHandler(object sender, tblShiftTimeEventRowChangeEvent e);
        public partial class tblTimeOffTimeEventDataTable : CCSDataTable<tblTimeOffTimeEventRow> {
            public tblTimeOffTimeEventDataTable() : base("tblTimeOffTimeEvent", "TimeEventID", "TimeEventID", typeof(Guid), "TimeOffTypeID", typeof(Guid)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn TimeOffTypeIDColumn => this.Columns["TimeOffTypeID"];
            public tblTimeOffTimeEventRow NewtblTimeOffTimeEventRow() => (tblTimeOffTimeEventRow)this.NewRow();
            public void AddtblTimeOffTimeEventRow(tblTimeOffTimeEventRow row) => this.Rows.Add(row);
            public tblTimeOffTimeEventRow AddtblTimeOffTimeEventRow(tblPrimaryTimeEventRow parentTimeEventID, Guid TimeOffTypeID) { var row = NewtblTimeOffTimeEventRow(); row.ItemArray = new object[] { parentTimeEventID == null ? (object)DBNull.Value : parentTimeEventID["TimeEventID"], TimeOffTypeID }; this.Rows.Add(row); return row; }
            public void RemovetblTimeOffTimeEventRow(tblTimeOffTimeEventRow row) => this.Rows.Remove(row);
            public tblTimeOffTimeEventRow FindByTimeEventID(Guid TimeEventID) => (tblTimeOffTimeEventRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblTimeOffTimeEventRowChangeEventHandler tblTimeOffTimeEventRowChanged;
            public event tblTimeOffTimeEventRowChangeEventHandler tblTimeOffTimeEventRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblTimeOffTimeEventRowChanged?.Invoke(this, new tblTimeOffTimeEventRowChangeEvent((tblTimeOffTimeEventRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblTimeOffTimeEventRowDeleted?.Invoke(this, new tblTimeOffTimeEventRowChangeEvent((tblTimeOffTimeEventRow)e.Row, e.Action)); }
        }
        public partial class tblTimeOffTimeEventRow : DataRow {
            internal tblTimeOffTimeEventRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid TimeOffTypeID { get => (Guid)this["TimeOffTypeID"]; set => this["TimeOffTypeID"] = value; }
            public bool IsTimeOffTypeIDNull() => this.IsNull("TimeOffTypeID");
            public void SetTimeOffTypeIDNull() => this["TimeOffTypeID"] = DBNull.Value;
            public tblPrimaryTimeEventRow tblPrimaryTimeEventRow { get => (tblPrimaryTimeEventRow)this.GetParentRow("tblPrimaryTimeEvent_tblTimeOffTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblPrimaryTimeEvent_tblTimeOffTimeEvent"]); }
        }
        public class tblTimeOffTimeEventRowChangeEvent : EventArgs {
            public tblTimeOffTimeEventRowChangeEvent(tblTimeOffTimeEventRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblTimeOffTimeEventRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblTimeOffTimeEventRowChangeEventHandler(object sender, tblTimeOffTimeEventRowChangeEvent e);
        public partial class tblShadowTimeEventDataTable : CCSDataTable<tblShadowTimeEventRow> {
            public tblShadowTimeEventDataTable() : base("tblShadowTimeEvent", "TimeEventID", "TimeEventID", typeof(Guid), "ScheduleID", typeof(Guid), "ShiftTypeID", typeof(Guid)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn ShiftTypeIDColumn => this.Columns["ShiftTypeID"];
            public tblShadowTimeEventRow NewtblShadowTimeEventRow() => (tblShadowTimeEventRow)this.NewRow();
            public void AddtblShadowTimeEventRow(tblShadowTimeEventRow row) => this.Rows.Add(row);
            public tblShadowTimeEventRow AddtblShadowTimeEventRow(tblPrimaryTimeEventRow parentTimeEventID, Guid ScheduleID, Guid ShiftTypeID) { var row = NewtblShadowTimeEventRow(); row.ItemArray = new object[] { parentTimeEventID == null ? (object)DBNull.Value : parentTimeEventID["TimeEventID"], ScheduleID, ShiftTypeID }; this.Rows.Add(row); return row; }
            public void RemovetblShadowTimeEventRow(tblShadowTimeEventRow row) => this.Rows.Remove(row);
            public tblShadowTimeEventRow FindByTimeEventID(Guid TimeEventID) => (tblShadowTimeEventRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblShadowTimeEventRowChangeEventHandler tblShadowTimeEventRowChanged;
            public event tblShadowTimeEventRowChangeEventHandler tblShadowTimeEventRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShadowTimeEventRowChanged?.Invoke(this, new tblShadowTimeEventRowChangeEvent((tblShadowTimeEventRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShadowTimeEventRowDeleted?.Invoke(this, new tblShadowTimeEventRowChangeEvent((tblShadowTimeEventRow)e.Row, e.Action)); }
        }
        public partial class tblShadowTimeEventRow : DataRow {
            internal tblShadowTimeEventRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public bool IsScheduleIDNull() => this.IsNull("ScheduleID");
            public void SetScheduleIDNull() => this["ScheduleID"] = DBNull.Value;
            public Guid ShiftTypeID { get => (Guid)this["ShiftTypeID"]; set => this["ShiftTypeID"] = value; }
            public bool IsShiftTypeIDNull() => this.IsNull("ShiftTypeID");
            public void SetShiftTypeIDNull() => this["ShiftTypeID"] = DBNull.Value;
            public tblPrimaryTimeEventRow tblPrimaryTimeEventRow { get => (tblPrimaryTimeEventRow)this.GetParentRow("tblPrimaryTimeEvent_tblShadowTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblPrimaryTimeEvent_tblShadowTimeEvent"]); }
        }
        public class tblShadowTimeEventRowChangeEvent : EventArgs {
            public tblShadowTimeEventRowChangeEvent(tblShadowTimeEventRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShadowTimeEventRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShadowTimeEventRowChangeEventHandler(object sender, tblShadowTimeEventRowChangeEvent e);
        public partial class tblEmbeddedTimeEventDataTable : CCSDataTable<tblEmbeddedTimeEventRow> {
            public tblEmbeddedTimeEventDataTable() : base("tblEmbeddedTimeEvent", "TimeEventID", "TimeEventID", typeof(Guid), "ParentShiftID", typeof(Guid), "StartDelta", typeof(TimeSpan), "Duration", typeof(TimeSpan), "EventType", typeof(byte), "EventTypeID", typeof(Guid), "Notes", typeof(string)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn ParentShiftIDColumn => this.Columns["ParentShiftID"];
            public DataColumn StartDeltaColumn => this.Columns["StartDelta"];
            public DataColumn DurationColumn => this.Columns["Duration"];
            public DataColumn EventTypeColumn => this.Columns["EventType"];
            public DataColumn EventTypeIDColumn => this.Columns["EventTypeID"];
            public DataColumn NotesColumn => this.Columns["Notes"];
            public tblEmbeddedTimeEventRow NewtblEmbeddedTimeEventRow() => (tblEmbeddedTimeEventRow)this.NewRow();
            public void AddtblEmbeddedTimeEventRow(tblEmbeddedTimeEventRow row) => this.Rows.Add(row);
            public tblEmbeddedTimeEventRow AddtblEmbeddedTimeEventRow(Guid TimeEventID, tblShiftTimeEventRow parentParentShiftID, TimeSpan StartDelta, TimeSpan Duration, byte EventType, Guid EventTypeID, string Notes) { var row = NewtblEmbeddedTimeEventRow(); row.ItemArray = new object[] { TimeEventID, parentParentShiftID == null ? (object)DBNull.Value : parentParentShiftID["TimeEventID"], StartDelta, Duration, EventType, EventTypeID, Notes }; this.Rows.Add(row); return row; }
            public void RemovetblEmbeddedTimeEventRow(tblEmbeddedTimeEventRow row) => this.Rows.Remove(row);
            public tblEmbeddedTimeEventRow FindByTimeEventID(Guid TimeEventID) => (tblEmbeddedTimeEventRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblEmbeddedTimeEventRowChangeEventHandler tblEmbeddedTimeEventRowChanged;
            public event tblEmbeddedTimeEventRowChangeEventHandler tblEmbeddedTimeEventRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmbeddedTimeEventRowChanged?.Invoke(this, new tblEmbeddedTimeEventRowChangeEvent((tblEmbeddedTimeEventRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmbeddedTimeEventRowDeleted?.Invoke(this, new tblEmbeddedTimeEventRowChangeEvent((tblEmbeddedTimeEventRow)e.Row, e.Action)); }
        }
        public partial class tblEmbeddedTimeEventRow : DataRow {
            internal tblEmbeddedTimeEventRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid ParentShiftID { get => (Guid)this["ParentShiftID"]; set => this["ParentShiftID"] = value; }
            public bool IsParentShiftIDNull() => this.IsNull("ParentShiftID");
            public void SetParentShiftIDNull() => this["ParentShiftID"] = DBNull.Value;
            public TimeSpan StartDelta { get => (TimeSpan)this["StartDelta"]; set => this["StartDelta"] = value; }
            public bool IsStartDeltaNull() => this.IsNull("StartDelta");
            public void SetStartDeltaNull() => this["StartDelta"] = DBNull.Value;
            public TimeSpan Duration { get => (TimeSpan)this["Duration"]; set => this["Duration"] = value; }
            public bool IsDurationNull() => this.IsNull("Duration");
            public void SetDurationNull() => this["Duration"] = DBNull.Value;
            public byte EventType { get => (byte)this["EventType"]; set => this["EventType"] = value; }
            public bool IsEventTypeNull() => this.IsNull("EventType");
            public void SetEventTypeNull() => this["EventType"] = DBNull.Value;
            public Guid EventTypeID { get => (Guid)this["EventTypeID"]; set => this["EventTypeID"] = value; }
            public bool IsEventTypeIDNull() => this.IsNull("EventTypeID");
            public void SetEventTypeIDNull() => this["EventTypeID"] = DBNull.Value;
            public string Notes { get => (string)this["Notes"]; set => this["Notes"] = value; }
            public bool IsNotesNull() => this.IsNull("Notes");
            public void SetNotesNull() => this["Notes"] = DBNull.Value;
            public tblShiftTimeEventRow tblShiftTimeEventRow { get => (tblShiftTimeEventRow)this.GetParentRow("tblShiftTimeEvent_tblEmbeddedTimeEvent"); set => this.SetParentRow(value, this.Table.DataSet.Relations["tblShiftTimeEvent_tblEmbeddedTimeEvent"]); }
        }
        public class tblEmbeddedTimeEventRowChangeEvent : EventArgs {
            public tblEmbeddedTimeEventRowChangeEvent(tblEmbeddedTimeEventRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmbeddedTimeEventRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmbeddedTimeEventRowChangeEventHandler(object sender, tblEmbeddedTimeEventRowChangeEvent e);
        public partial class tblRecurrenceDataTable : CCSDataTable<tblRecurrenceRow> {
            public tblRecurrenceDataTable() : base("tblRecurrence", "RecurrenceID", "RecurrenceID", typeof(Guid), "StartDate", typeof(DateTime), "StartTime", typeof(TimeSpan), "EndChoice", typeof(int), "MaxOccurrences", typeof(int), "EndDate", typeof(DateTime), "RecurrenceChoice", typeof(int), "DailyChoice", typeof(int), "DailyEveryNthDay", typeof(int), "WeeklyEveryNthWeek", typeof(int), "DaysOfWeek", typeof(sbyte), "MonthlyChoice", typeof(int), "MonthlyEveryNthMonth", typeof(int), "MonthlyDay", typeof(int), "MonthlyNthOccurrence", typeof(int), "MonthlyDayOfWeek", typeof(int), "MonthlyDayOccurrence", typeof(int), "MonthlyWeekDayType", typeof(int), "YearlyChoice", typeof(int), "YearlyEveryNthYear", typeof(int), "YearlyDayMonth", typeof(int), "YearlyDay", typeof(int), "YearlyDayOfWeekMonth", typeof(int), "YearlyNthOccurrence", typeof(int), "YearlyDayOfWeek", typeof(int), "YearlyDayOccurrence", typeof(int), "YearlyWeekDayMonth", typeof(int), "YearlyWeekDayType", typeof(int), "Duration", typeof(TimeSpan)) { }
            public DataColumn RecurrenceIDColumn => this.Columns["RecurrenceID"];
            public DataColumn StartDateColumn => this.Columns["StartDate"];
            public DataColumn StartTimeColumn => this.Columns["StartTime"];
            public DataColumn EndChoiceColumn => this.Columns["EndChoice"];
            public DataColumn MaxOccurrencesColumn => this.Columns["MaxOccurrences"];
            public DataColumn EndDateColumn => this.Columns["EndDate"];
            public DataColumn RecurrenceChoiceColumn => this.Columns["RecurrenceChoice"];
            public DataColumn DailyChoiceColumn => this.Columns["DailyChoice"];
            public DataColumn DailyEveryNthDayColumn => this.Columns["DailyEveryNthDay"];
            public DataColumn WeeklyEveryNthWeekColumn => this.Columns["WeeklyEveryNthWeek"];
            public DataColumn DaysOfWeekColumn => this.Columns["DaysOfWeek"];
            public DataColumn MonthlyChoiceColumn => this.Columns["MonthlyChoice"];
            public DataColumn MonthlyEveryNthMonthColumn => this.Columns["MonthlyEveryNthMonth"];
            public DataColumn MonthlyDayColumn => this.Columns["MonthlyDay"];
            public DataColumn MonthlyNthOccurrenceColumn => this.Columns["MonthlyNthOccurrence"];
            public DataColumn MonthlyDayOfWeekColumn => this.Columns["MonthlyDayOfWeek"];
            public DataColumn MonthlyDayOccurrenceColumn => this.Columns["MonthlyDayOccurrence"];
            public DataColumn MonthlyWeekDayTypeColumn => this.Columns["MonthlyWeekDayType"];
            public DataColumn YearlyChoiceColumn => this.Columns["YearlyChoice"];
            public DataColumn YearlyEveryNthYearColumn => this.Columns["YearlyEveryNthYear"];
            public DataColumn YearlyDayMonthColumn => this.Columns["YearlyDayMonth"];
            public DataColumn YearlyDayColumn => this.Columns["YearlyDay"];
            public DataColumn YearlyDayOfWeekMonthColumn => this.Columns["YearlyDayOfWeekMonth"];
            public DataColumn YearlyNthOccurrenceColumn => this.Columns["YearlyNthOccurrence"];
            public DataColumn YearlyDayOfWeekColumn => this.Columns["YearlyDayOfWeek"];
            public DataColumn YearlyDayOccurrenceColumn => this.Columns["YearlyDayOccurrence"];
            public DataColumn YearlyWeekDayMonthColumn => this.Columns["YearlyWeekDayMonth"];
            public DataColumn YearlyWeekDayTypeColumn => this.Columns["YearlyWeekDayType"];
            public DataColumn DurationColumn => this.Columns["Duration"];
            public tblRecurrenceRow NewtblRecurrenceRow() => (tblRecurrenceRow)this.NewRow();
            public void AddtblRecurrenceRow(tblRecurrenceRow row) => this.Rows.Add(row);
            public tblRecurrenceRow AddtblRecurrenceRow(Guid RecurrenceID, DateTime StartDate, TimeSpan StartTime, int EndChoice, int MaxOccurrences, DateTime EndDate, int RecurrenceChoice, int DailyChoice, int DailyEveryNthDay, int WeeklyEveryNthWeek, sbyte DaysOfWeek, int MonthlyChoice, int MonthlyEveryNthMonth, int MonthlyDay, int MonthlyNthOccurrence, int MonthlyDayOfWeek, int MonthlyDayOccurrence, int MonthlyWeekDayType, int YearlyChoice, int YearlyEveryNthYear, int YearlyDayMonth, int YearlyDay, int YearlyDayOfWeekMonth, int YearlyNthOccurrence, int YearlyDayOfWeek, int YearlyDayOccurrence, int YearlyWeekDayMonth, int YearlyWeekDayType, TimeSpan Duration) { var row = NewtblRecurrenceRow(); row.ItemArray = new object[] { RecurrenceID, StartDate, StartTime, EndChoice, MaxOccurrences, EndDate, RecurrenceChoice, DailyChoice, DailyEveryNthDay, WeeklyEveryNthWeek, DaysOfWeek, MonthlyChoice, MonthlyEveryNthMonth, MonthlyDay, MonthlyNthOccurrence, MonthlyDayOfWeek, MonthlyDayOccurrence, MonthlyWeekDayType, YearlyChoice, YearlyEveryNthYear, YearlyDayMonth, YearlyDay, YearlyDayOfWeekMonth, YearlyNthOccurrence, YearlyDayOfWeek, YearlyDayOccurrence, YearlyWeekDayMonth, YearlyWeekDayType, Duration }; this.Rows.Add(row); return row; }
            public void RemovetblRecurrenceRow(tblRecurrenceRow row) => this.Rows.Remove(row);
            public tblRecurrenceRow FindByRecurrenceID(Guid RecurrenceID) => (tblRecurrenceRow)this.Rows.Find(new object[] { RecurrenceID });
            public event tblRecurrenceRowChangeEventHandler tblRecurrenceRowChanged;
            public event tblRecurrenceRowChangeEventHandler tblRecurrenceRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblRecurrenceRowChanged?.Invoke(this, new tblRecurrenceRowChangeEvent((tblRecurrenceRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblRecurrenceRowDeleted?.Invoke(this, new tblRecurrenceRowChangeEvent((tblRecurrenceRow)e.Row, e.Action)); }
        }
        public partial class tblRecurrenceRow : DataRow {
            internal tblRecurrenceRow(DataRowBuilder rb) : base(rb) { }
            public Guid RecurrenceID { get => (Guid)this["RecurrenceID"]; set => this["RecurrenceID"] = value; }
            public DateTime StartDate { get => (DateTime)this["StartDate"]; set => this["StartDate"] = value; }
            public bool IsStartDateNull() => this.IsNull("StartDate");
            public void SetStartDateNull() => this["StartDate"] = DBNull.Value;
            public TimeSpan StartTime { get => (TimeSpan)this["StartTime"]; set => this["StartTime"] = value; }
            public bool IsStartTimeNull() => this.IsNull("StartTime");
            public void SetStartTimeNull() => this["StartTime"] = DBNull.Value;
            public int EndChoice { get => (int)this["EndChoice"]; set => this["EndChoice"] = value; }
            public bool IsEndChoiceNull() => this.IsNull("EndChoice");
            public void SetEndChoiceNull() => this["EndChoice"] = DBNull.Value;
            public int MaxOccurrences { get => (int)this["MaxOccurrences"]; set => this["MaxOccurrences"] = value; }
            public bool IsMaxOccurrencesNull() => this.IsNull("MaxOccurrences");
            public void SetMaxOccurrencesNull() => this["MaxOccurrences"] = DBNull.Value;
            public DateTime EndDate { get => (DateTime)this["EndDate"]; set => this["EndDate"] = value; }
            public bool IsEndDateNull() => this.IsNull("EndDate");
            public void SetEndDateNull() => this["EndDate"] = DBNull.Value;
            public int RecurrenceChoice { get => (int)this["RecurrenceChoice"]; set => this["RecurrenceChoice"] = value; }
            public bool IsRecurrenceChoiceNull() => this.IsNull("RecurrenceChoice");
            public void SetRecurrenceChoiceNull() => this["RecurrenceChoice"] = DBNull.Value;
            public int DailyChoice { get => (int)this["DailyChoice"]; set => this["DailyChoice"] = value; }
            public bool IsDailyChoiceNull() => this.IsNull("DailyChoice");
            public void SetDailyChoiceNull() => this["DailyChoice"] = DBNull.Value;
            public int DailyEveryNthDay { get => (int)this["DailyEveryNthDay"]; set => this["DailyEveryNthDay"] = value; }
            public bool IsDailyEveryNthDayNull() => this.IsNull("DailyEveryNthDay");
            public void SetDailyEveryNthDayNull() => this["DailyEveryNthDay"] = DBNull.Value;
            public int WeeklyEveryNthWeek { get => (int)this["WeeklyEveryNthWeek"]; set => this["WeeklyEveryNthWeek"] = value; }
            public bool IsWeeklyEveryNthWeekNull() => this.IsNull("WeeklyEveryNthWeek");
            public void SetWeeklyEveryNthWeekNull() => this["WeeklyEveryNthWeek"] = DBNull.Value;
            public sbyte DaysOfWeek { get => (sbyte)this["DaysOfWeek"]; set => this["DaysOfWeek"] = value; }
            public bool IsDaysOfWeekNull() => this.IsNull("DaysOfWeek");
            public void SetDaysOfWeekNull() => this["DaysOfWeek"] = DBNull.Value;
            public int MonthlyChoice { get => (int)this["MonthlyChoice"]; set => this["MonthlyChoice"] = value; }
            public bool IsMonthlyChoiceNull() => this.IsNull("MonthlyChoice");
            public void SetMonthlyChoiceNull() => this["MonthlyChoice"] = DBNull.Value;
            public int MonthlyEveryNthMonth { get => (int)this["MonthlyEveryNthMonth"]; set => this["MonthlyEveryNthMonth"] = value; }
            public bool IsMonthlyEveryNthMonthNull() => this.IsNull("MonthlyEveryNthMonth");
            public void SetMonthlyEveryNthMonthNull() => this["MonthlyEveryNthMonth"] = DBNull.Value;
            public int MonthlyDay { get => (int)this["MonthlyDay"]; set => this["MonthlyDay"] = value; }
            public bool IsMonthlyDayNull() => this.IsNull("MonthlyDay");
            public void SetMonthlyDayNull() => this["MonthlyDay"] = DBNull.Value;
            public int MonthlyNthOccurrence { get => (int)this["MonthlyNthOccurrence"]; set => this["MonthlyNthOccurrence"] = value; }
            public bool IsMonthlyNthOccurrenceNull() => this.IsNull("MonthlyNthOccurrence");
            public void SetMonthlyNthOccurrenceNull() => this["MonthlyNthOccurrence"] = DBNull.Value;
            public int MonthlyDayOfWeek { get => (int)this["MonthlyDayOfWeek"]; set => this["MonthlyDayOfWeek"] = value; }
            public bool IsMonthlyDayOfWeekNull() => this.IsNull("MonthlyDayOfWeek");
            public void SetMonthlyDayOfWeekNull() => this["MonthlyDayOfWeek"] = DBNull.Value;
            public int MonthlyDayOccurrence { get => (int)this["MonthlyDayOccurrence"]; set => this["MonthlyDayOccurrence"] = value; }
            public bool IsMonthlyDayOccurrenceNull() => this.IsNull("MonthlyDayOccurrence");
            public void SetMonthlyDayOccurrenceNull() => this["MonthlyDayOccurrence"] = DBNull.Value;
            public int MonthlyWeekDayType { get => (int)this["MonthlyWeekDayType"]; set => this["MonthlyWeekDayType"] = value; }
            public bool IsMonthlyWeekDayTypeNull() => this.IsNull("MonthlyWeekDayType");
            public void SetMonthlyWeekDayTypeNull() => this["MonthlyWeekDayType"] = DBNull.Value;
            public int YearlyChoice { get => (int)this["YearlyChoice"]; set => this["YearlyChoice"] = value; }
            public bool IsYearlyChoiceNull() => this.IsNull("YearlyChoice");
            public void SetYearlyChoiceNull() => this["YearlyChoice"] = DBNull.Value;
            public int YearlyEveryNthYear { get => (int)this["YearlyEveryNthYear"]; set => this["YearlyEveryNthYear"] = value; }
            public bool IsYearlyEveryNthYearNull() => this.IsNull("YearlyEveryNthYear");
            public void SetYearlyEveryNthYearNull() => this["YearlyEveryNthYear"] = DBNull.Value;
            public int YearlyDayMonth { get => (int)this["YearlyDayMonth"]; set => this["YearlyDayMonth"] = value; }
            public bool IsYearlyDayMonthNull() => this.IsNull("YearlyDayMonth");
            public void SetYearlyDayMonthNull() => this["YearlyDayMonth"] = DBNull.Value;
            public int YearlyDay { get => (int)this["YearlyDay"]; set => this["YearlyDay"] = value; }
            public bool IsYearlyDayNull() => this.IsNull("YearlyDay");
            public void SetYearlyDayNull() => this["YearlyDay"] = DBNull.Value;
            public int YearlyDayOfWeekMonth { get => (int)this["YearlyDayOfWeekMonth"]; set => this["YearlyDayOfWeekMonth"] = value; }
            public bool IsYearlyDayOfWeekMonthNull() => this.IsNull("YearlyDayOfWeekMonth");
            public void SetYearlyDayOfWeekMonthNull() => this["YearlyDayOfWeekMonth"] = DBNull.Value;
            public int YearlyNthOccurrence { get => (int)this["YearlyNthOccurrence"]; set => this["YearlyNthOccurrence"] = value; }
            public bool IsYearlyNthOccurrenceNull() => this.IsNull("YearlyNthOccurrence");
            public void SetYearlyNthOccurrenceNull() => this["YearlyNthOccurrence"] = DBNull.Value;
            public int YearlyDayOfWeek { get => (int)this["YearlyDayOfWeek"]; set => this["YearlyDayOfWeek"] = value; }
            public bool IsYearlyDayOfWeekNull() => this.IsNull("YearlyDayOfWeek");
            public void SetYearlyDayOfWeekNull() => this["YearlyDayOfWeek"] = DBNull.Value;
            public int YearlyDayOccurrence { get => (int)this["YearlyDayOccurrence"]; set => this["YearlyDayOccurrence"] = value; }
            public bool IsYearlyDayOccurrenceNull() => this.IsNull("YearlyDayOccurrence");
            public void SetYearlyDayOccurrenceNull() => this["YearlyDayOccurrence"] = DBNull.Value;
            public int YearlyWeekDayMonth { get => (int)this["YearlyWeekDayMonth"]; set => this["YearlyWeekDayMonth"] = value; }
            public bool IsYearlyWeekDayMonthNull() => this.IsNull("YearlyWeekDayMonth");
            public void SetYearlyWeekDayMonthNull() => this["YearlyWeekDayMonth"] = DBNull.Value;
            public int YearlyWeekDayType { get => (int)this["YearlyWeekDayType"]; set => this["YearlyWeekDayType"] = value; }
            public bool IsYearlyWeekDayTypeNull() => this.IsNull("YearlyWeekDayType");
            public void SetYearlyWeekDayTypeNull() => this["YearlyWeekDayType"] = DBNull.Value;
            public TimeSpan Duration { get => (TimeSpan)this["Duration"]; set => this["Duration"] = value; }
            public bool IsDurationNull() => this.IsNull("Duration");
            public void SetDurationNull() => this["Duration"] = DBNull.Value;
            public tblPrimaryTimeEventRow[] GettblPrimaryTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblRecurrence_tblPrimaryTimeEvent"), r => (tblPrimaryTimeEventRow)r);
        }
        public class tblRecurrenceRowChangeEvent : EventArgs {
            public tblRecurrenceRowChangeEvent(tblRecurrenceRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblRecurrenceRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblRecurrenceRowChangeEventHandler(object sender, tblRecurrenceRowChangeEvent e);
        public partial class tblLoadedScheduleDataTable : CCSDataTable<tblLoadedScheduleRow> {
            public tblLoadedScheduleDataTable() : base("tblLoadedSchedule", "ScheduleID", "ScheduleID", typeof(Guid)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public tblLoadedScheduleRow NewtblLoadedScheduleRow() => (tblLoadedScheduleRow)this.NewRow();
            public void AddtblLoadedScheduleRow(tblLoadedScheduleRow row) => this.Rows.Add(row);
            public tblLoadedScheduleRow AddtblLoadedScheduleRow(Guid ScheduleID) { var row = NewtblLoadedScheduleRow(); row.ItemArray = new object[] { ScheduleID }; this.Rows.Add(row); return row; }
            public void RemovetblLoadedScheduleRow(tblLoadedScheduleRow row) => this.Rows.Remove(row);
            public tblLoadedScheduleRow FindByScheduleID(Guid ScheduleID) => (tblLoadedScheduleRow)this.Rows.Find(new object[] { ScheduleID });
            public event tblLoadedScheduleRowChangeEventHandler tblLoadedScheduleRowChanged;
            public event tblLoadedScheduleRowChangeEventHandler tblLoadedScheduleRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblLoadedScheduleRowChanged?.Invoke(this, new tblLoadedScheduleRowChangeEvent((tblLoadedScheduleRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblLoadedScheduleRowDeleted?.Invoke(this, new tblLoadedScheduleRowChangeEvent((tblLoadedScheduleRow)e.Row, e.Action)); }
        }
        public partial class tblLoadedScheduleRow : DataRow {
            internal tblLoadedScheduleRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public tblShiftTimeEventRow[] GettblShiftTimeEventRows() => Array.ConvertAll(this.GetChildRows("tblLoadedSchedule_tblShiftTimeEvent"), r => (tblShiftTimeEventRow)r);
        }
        public class tblLoadedScheduleRowChangeEvent : EventArgs {
            public tblLoadedScheduleRowChangeEvent(tblLoadedScheduleRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblLoadedScheduleRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblLoadedScheduleRowChangeEventHandler(object sender, tblLoadedScheduleRowChangeEvent e);
        public partial class tblForecastDataDataTable : CCSDataTable<tblForecastDataRow> {
            public tblForecastDataDataTable() : base("tblForecastData", "ScheduleID StartDateTime", "ScheduleID", typeof(Guid), "StartDateTime", typeof(DateTime), "EndDateTime", typeof(DateTime), "ForecastCount", typeof(int)) { }
            public DataColumn ScheduleIDColumn => this.Columns["ScheduleID"];
            public DataColumn StartDateTimeColumn => this.Columns["StartDateTime"];
            public DataColumn EndDateTimeColumn => this.Columns["EndDateTime"];
            public DataColumn ForecastCountColumn => this.Columns["ForecastCount"];
            public tblForecastDataRow NewtblForecastDataRow() => (tblForecastDataRow)this.NewRow();
            public void AddtblForecastDataRow(tblForecastDataRow row) => this.Rows.Add(row);
            public tblForecastDataRow AddtblForecastDataRow(Guid ScheduleID, DateTime StartDateTime, DateTime EndDateTime, int ForecastCount) { var row = NewtblForecastDataRow(); row.ItemArray = new object[] { ScheduleID, StartDateTime, EndDateTime, ForecastCount }; this.Rows.Add(row); return row; }
            public void RemovetblForecastDataRow(tblForecastDataRow row) => this.Rows.Remove(row);
            public tblForecastDataRow FindByScheduleIDStartDateTime(Guid ScheduleID, DateTime StartDateTime) => (tblForecastDataRow)this.Rows.Find(new object[] { ScheduleID, StartDateTime });
            public event tblForecastDataRowChangeEventHandler tblForecastDataRowChanged;
            public event tblForecastDataRowChangeEventHandler tblForecastDataRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblForecastDataRowChanged?.Invoke(this, new tblForecastDataRowChangeEvent((tblForecastDataRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblForecastDataRowDeleted?.Invoke(this, new tblForecastDataRowChangeEvent((tblForecastDataRow)e.Row, e.Action)); }
        }
        public partial class tblForecastDataRow : DataRow {
            internal tblForecastDataRow(DataRowBuilder rb) : base(rb) { }
            public Guid ScheduleID { get => (Guid)this["ScheduleID"]; set => this["ScheduleID"] = value; }
            public DateTime StartDateTime { get => (DateTime)this["StartDateTime"]; set => this["StartDateTime"] = value; }
            public DateTime EndDateTime { get => (DateTime)this["EndDateTime"]; set => this["EndDateTime"] = value; }
            public bool IsEndDateTimeNull() => this.IsNull("EndDateTime");
            public void SetEndDateTimeNull() => this["EndDateTime"] = DBNull.Value;
            public int ForecastCount { get => (int)this["ForecastCount"]; set => this["ForecastCount"] = value; }
            public bool IsForecastCountNull() => this.IsNull("ForecastCount");
            public void SetForecastCountNull() => this["ForecastCount"] = DBNull.Value;
        }
        public class tblForecastDataRowChangeEvent : EventArgs {
            public tblForecastDataRowChangeEvent(tblForecastDataRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblForecastDataRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblForecastDataRowChangeEventHandler(object sender, tblForecastDataRowChangeEvent e);
        public partial class tblEmployeeAvailabilityRequestDataTable : CCSDataTable<tblEmployeeAvailabilityRequestRow> {
            public tblEmployeeAvailabilityRequestDataTable() : base("tblEmployeeAvailabilityRequest", "RequestID", "RequestID", typeof(Guid), "EmployeeID", typeof(Guid), "IsApproved", typeof(bool), "EmployeeNotes", typeof(string), "SupervisorNotes", typeof(string), "SupervisorNotesViewed", typeof(bool)) { }
            public DataColumn RequestIDColumn => this.Columns["RequestID"];
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn IsApprovedColumn => this.Columns["IsApproved"];
            public DataColumn EmployeeNotesColumn => this.Columns["EmployeeNotes"];
            public DataColumn SupervisorNotesColumn => this.Columns["SupervisorNotes"];
            public DataColumn SupervisorNotesViewedColumn => this.Columns["SupervisorNotesViewed"];
            public tblEmployeeAvailabilityRequestRow NewtblEmployeeAvailabilityRequestRow() => (tblEmployeeAvailabilityRequestRow)this.NewRow();
            public void AddtblEmployeeAvailabilityRequestRow(tblEmployeeAvailabilityRequestRow row) => this.Rows.Add(row);
            public tblEmployeeAvailabilityRequestRow AddtblEmployeeAvailabilityRequestRow(Guid RequestID, Guid EmployeeID, bool IsApproved, string EmployeeNotes, string SupervisorNotes, bool SupervisorNotesViewed) { var row = NewtblEmployeeAvailabilityRequestRow(); row.ItemArray = new object[] { RequestID, EmployeeID, IsApproved, EmployeeNotes, SupervisorNotes, SupervisorNotesViewed }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeAvailabilityRequestRow(tblEmployeeAvailabilityRequestRow row) => this.Rows.Remove(row);
            public tblEmployeeAvailabilityRequestRow FindByRequestID(Guid RequestID) => (tblEmployeeAvailabilityRequestRow)this.Rows.Find(new object[] { RequestID });
            public event tblEmployeeAvailabilityRequestRowChangeEventHandler tblEmployeeAvailabilityRequestRowChanged;
            public event tblEmployeeAvailabilityRequestRowChangeEventHandler tblEmployeeAvailabilityRequestRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeAvailabilityRequestRowChanged?.Invoke(this, new tblEmployeeAvailabilityRequestRowChangeEvent((tblEmployeeAvailabilityRequestRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeAvailabilityRequestRowDeleted?.Invoke(this, new tblEmployeeAvailabilityRequestRowChangeEvent((tblEmployeeAvailabilityRequestRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeAvailabilityRequestRow : DataRow {
            internal tblEmployeeAvailabilityRequestRow(DataRowBuilder rb) : base(rb) { }
            public Guid RequestID { get => (Guid)this["RequestID"]; set => this["RequestID"] = value; }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public bool IsEmployeeIDNull() => this.IsNull("EmployeeID");
            public void SetEmployeeIDNull() => this["EmployeeID"] = DBNull.Value;
            public bool IsApproved { get => (bool)this["IsApproved"]; set => this["IsApproved"] = value; }
            public bool IsIsApprovedNull() => this.IsNull("IsApproved");
            public void SetIsApprovedNull() => this["IsApproved"] = DBNull.Value;
            public string EmployeeNotes { get => (string)this["EmployeeNotes"]; set => this["EmployeeNotes"] = value; }
            public bool IsEmployeeNotesNull() => this.IsNull("EmployeeNotes");
            public void SetEmployeeNotesNull() => this["EmployeeNotes"] = DBNull.Value;
            public string SupervisorNotes { get => (string)this["SupervisorNotes"]; set => this["SupervisorNotes"] = value; }
            public bool IsSupervisorNotesNull() => this.IsNull("SupervisorNotes");
            public void SetSupervisorNotesNull() => this["SupervisorNotes"] = DBNull.Value;
            public bool SupervisorNotesViewed { get => (bool)this["SupervisorNotesViewed"]; set => this["SupervisorNotesViewed"] = value; }
            public bool IsSupervisorNotesViewedNull() => this.IsNull("SupervisorNotesViewed");
            public void SetSupervisorNotesViewedNull() => this["SupervisorNotesViewed"] = DBNull.Value;
        }
        public class tblEmployeeAvailabilityRequestRowChangeEvent : EventArgs {
            public tblEmployeeAvailabilityRequestRowChangeEvent(tblEmployeeAvailabilityRequestRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeAvailabilityRequestRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeAvailabilityRequestRowChangeEventHandler(object sender, tblEmployeeAvailabilityRequestRowChangeEvent e);
        public partial class tblEmployeeAvailabilityRequestPeriodsDataTable : CCSDataTable<tblEmployeeAvailabilityRequestPeriodsRow> {
            public tblEmployeeAvailabilityRequestPeriodsDataTable() : base("tblEmployeeAvailabilityRequestPeriods", "RequestID StartDateTime", "RequestID", typeof(Guid), "EmployeeID", typeof(Guid), "StartDateTime", typeof(DateTime), "EndDateTime", typeof(DateTime), "IsApproved", typeof(bool), "EmployeeNotes", typeof(string), "SupervisorNotes", typeof(string), "SupervisorNotesViewed", typeof(bool)) { }
            public DataColumn RequestIDColumn => this.Columns["RequestID"];
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn StartDateTimeColumn => this.Columns["StartDateTime"];
            public DataColumn EndDateTimeColumn => this.Columns["EndDateTime"];
            public DataColumn IsApprovedColumn => this.Columns["IsApproved"];
            public DataColumn EmployeeNotesColumn => this.Columns["EmployeeNotes"];
            public DataColumn SupervisorNotesColumn => this.Columns["SupervisorNotes"];
            public DataColumn SupervisorNotesViewedColumn => this.Columns["SupervisorNotesViewed"];
            public tblEmployeeAvailabilityRequestPeriodsRow NewtblEmployeeAvailabilityRequestPeriodsRow() => (tblEmployeeAvailabilityRequestPeriodsRow)this.NewRow();
            public void AddtblEmployeeAvailabilityRequestPeriodsRow(tblEmployeeAvailabilityRequestPeriodsRow row) => this.Rows.Add(row);
            public tblEmployeeAvailabilityRequestPeriodsRow AddtblEmployeeAvailabilityRequestPeriodsRow(Guid RequestID, Guid EmployeeID, DateTime StartDateTime, DateTime EndDateTime, bool IsApproved, string EmployeeNotes, string SupervisorNotes, bool SupervisorNotesViewed) { var row = NewtblEmployeeAvailabilityRequestPeriodsRow(); row.ItemArray = new object[] { RequestID, EmployeeID, StartDateTime, EndDateTime, IsApproved, EmployeeNotes, SupervisorNotes, SupervisorNotesViewed }; this.Rows.Add(row); return row; }
            public void RemovetblEmployeeAvailabilityRequestPeriodsRow(tblEmployeeAvailabilityRequestPeriodsRow row) => this.Rows.Remove(row);
            public tblEmployeeAvailabilityRequestPeriodsRow FindByRequestIDStartDateTime(Guid RequestID, DateTime StartDateTime) => (tblEmployeeAvailabilityRequestPeriodsRow)this.Rows.Find(new object[] { RequestID, StartDateTime });
            public event tblEmployeeAvailabilityRequestPeriodsRowChangeEventHandler tblEmployeeAvailabilityRequestPeriodsRowChanged;
            public event tblEmployeeAvailabilityRequestPeriodsRowChangeEventHandler tblEmployeeAvailabilityRequestPeriodsRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblEmployeeAvailabilityRequestPeriodsRowChanged?.Invoke(this, new tblEmployeeAvailabilityRequestPeriodsRowChangeEvent((tblEmployeeAvailabilityRequestPeriodsRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblEmployeeAvailabilityRequestPeriodsRowDeleted?.Invoke(this, new tblEmployeeAvailabilityRequestPeriodsRowChangeEvent((tblEmployeeAvailabilityRequestPeriodsRow)e.Row, e.Action)); }
        }
        public partial class tblEmployeeAvailabilityRequestPeriodsRow : DataRow {
            internal tblEmployeeAvailabilityRequestPeriodsRow(DataRowBuilder rb) : base(rb) { }
            public Guid RequestID { get => (Guid)this["RequestID"]; set => this["RequestID"] = value; }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public bool IsEmployeeIDNull() => this.IsNull("EmployeeID");
            public void SetEmployeeIDNull() => this["EmployeeID"] = DBNull.Value;
            public DateTime StartDateTime { get => (DateTime)this["StartDateTime"]; set => this["StartDateTime"] = value; }
            public DateTime EndDateTime { get => (DateTime)this["EndDateTime"]; set => this["EndDateTime"] = value; }
            public bool IsEndDateTimeNull() => this.IsNull("EndDateTime");
            public void SetEndDateTimeNull() => this["EndDateTime"] = DBNull.Value;
            public bool IsApproved { get => (bool)this["IsApproved"]; set => this["IsApproved"] = value; }
            public bool IsIsApprovedNull() => this.IsNull("IsApproved");
            public void SetIsApprovedNull() => this["IsApproved"] = DBNull.Value;
            public string EmployeeNotes { get => (string)this["EmployeeNotes"]; set => this["EmployeeNotes"] = value; }
            public bool IsEmployeeNotesNull() => this.IsNull("EmployeeNotes");
            public void SetEmployeeNotesNull() => this["EmployeeNotes"] = DBNull.Value;
            public string SupervisorNotes { get => (string)this["SupervisorNotes"]; set => this["SupervisorNotes"] = value; }
            public bool IsSupervisorNotesNull() => this.IsNull("SupervisorNotes");
            public void SetSupervisorNotesNull() => this["SupervisorNotes"] = DBNull.Value;
            public bool SupervisorNotesViewed { get => (bool)this["SupervisorNotesViewed"]; set => this["SupervisorNotesViewed"] = value; }
            public bool IsSupervisorNotesViewedNull() => this.IsNull("SupervisorNotesViewed");
            public void SetSupervisorNotesViewedNull() => this["SupervisorNotesViewed"] = DBNull.Value;
        }
        public class tblEmployeeAvailabilityRequestPeriodsRowChangeEvent : EventArgs {
            public tblEmployeeAvailabilityRequestPeriodsRowChangeEvent(tblEmployeeAvailabilityRequestPeriodsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblEmployeeAvailabilityRequestPeriodsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblEmployeeAvailabilityRequestPeriodsRowChangeEventHandler(object sender, tblEmployeeAvailabilityRequestPeriodsRowChangeEvent e);
        public partial class tblShiftBulletinBoardDataTable : CCSDataTable<tblShiftBulletinBoardRow> {
            public tblShiftBulletinBoardDataTable() : base("tblShiftBulletinBoard", "TimeEventID", "TimeEventID", typeof(Guid), "EmployeeID", typeof(Guid), "FirstName", typeof(string), "LastName", typeof(string), "StartDateTime", typeof(DateTime), "EndDateTime", typeof(DateTime), "RequestState", typeof(int), "SubmissionDateTime", typeof(DateTime), "EmployeeNotes", typeof(string), "SupervisorNotes", typeof(string), "BidNotes", typeof(string), "bTimeEventID", typeof(Guid), "bEmployeeID", typeof(Guid), "bFirstName", typeof(string), "bLastName", typeof(string), "bStartDateTime", typeof(DateTime), "bEndDateTime", typeof(DateTime)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn EmployeeIDColumn => this.Columns["EmployeeID"];
            public DataColumn FirstNameColumn => this.Columns["FirstName"];
            public DataColumn LastNameColumn => this.Columns["LastName"];
            public DataColumn StartDateTimeColumn => this.Columns["StartDateTime"];
            public DataColumn EndDateTimeColumn => this.Columns["EndDateTime"];
            public DataColumn RequestStateColumn => this.Columns["RequestState"];
            public DataColumn SubmissionDateTimeColumn => this.Columns["SubmissionDateTime"];
            public DataColumn EmployeeNotesColumn => this.Columns["EmployeeNotes"];
            public DataColumn SupervisorNotesColumn => this.Columns["SupervisorNotes"];
            public DataColumn BidNotesColumn => this.Columns["BidNotes"];
            public DataColumn bTimeEventIDColumn => this.Columns["bTimeEventID"];
            public DataColumn bEmployeeIDColumn => this.Columns["bEmployeeID"];
            public DataColumn bFirstNameColumn => this.Columns["bFirstName"];
            public DataColumn bLastNameColumn => this.Columns["bLastName"];
            public DataColumn bStartDateTimeColumn => this.Columns["bStartDateTime"];
            public DataColumn bEndDateTimeColumn => this.Columns["bEndDateTime"];
            public tblShiftBulletinBoardRow NewtblShiftBulletinBoardRow() => (tblShiftBulletinBoardRow)this.NewRow();
            public void AddtblShiftBulletinBoardRow(tblShiftBulletinBoardRow row) => this.Rows.Add(row);
            public tblShiftBulletinBoardRow AddtblShiftBulletinBoardRow(Guid TimeEventID, Guid EmployeeID, string FirstName, string LastName, DateTime StartDateTime, DateTime EndDateTime, int RequestState, DateTime SubmissionDateTime, string EmployeeNotes, string SupervisorNotes, string BidNotes, Guid bTimeEventID, Guid bEmployeeID, string bFirstName, string bLastName, DateTime bStartDateTime, DateTime bEndDateTime) { var row = NewtblShiftBulletinBoardRow(); row.ItemArray = new object[] { TimeEventID, EmployeeID, FirstName, LastName, StartDateTime, EndDateTime, RequestState, SubmissionDateTime, EmployeeNotes, SupervisorNotes, BidNotes, bTimeEventID, bEmployeeID, bFirstName, bLastName, bStartDateTime, bEndDateTime }; this.Rows.Add(row); return row; }
            public void RemovetblShiftBulletinBoardRow(tblShiftBulletinBoardRow row) => this.Rows.Remove(row);
            public tblShiftBulletinBoardRow FindByTimeEventID(Guid TimeEventID) => (tblShiftBulletinBoardRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblShiftBulletinBoardRowChangeEventHandler tblShiftBulletinBoardRowChanged;
            public event tblShiftBulletinBoardRowChangeEventHandler tblShiftBulletinBoardRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblShiftBulletinBoardRowChanged?.Invoke(this, new tblShiftBulletinBoardRowChangeEvent((tblShiftBulletinBoardRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblShiftBulletinBoardRowDeleted?.Invoke(this, new tblShiftBulletinBoardRowChangeEvent((tblShiftBulletinBoardRow)e.Row, e.Action)); }
        }
        public partial class tblShiftBulletinBoardRow : DataRow {
            internal tblShiftBulletinBoardRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid EmployeeID { get => (Guid)this["EmployeeID"]; set => this["EmployeeID"] = value; }
            public bool IsEmployeeIDNull() => this.IsNull("EmployeeID");
            public void SetEmployeeIDNull() => this["EmployeeID"] = DBNull.Value;
            public string FirstName { get => (string)this["FirstName"]; set => this["FirstName"] = value; }
            public bool IsFirstNameNull() => this.IsNull("FirstName");
            public void SetFirstNameNull() => this["FirstName"] = DBNull.Value;
            public string LastName { get => (string)this["LastName"]; set => this["LastName"] = value; }
            public bool IsLastNameNull() => this.IsNull("LastName");
            public void SetLastNameNull() => this["LastName"] = DBNull.Value;
            public DateTime StartDateTime { get => (DateTime)this["StartDateTime"]; set => this["StartDateTime"] = value; }
            public bool IsStartDateTimeNull() => this.IsNull("StartDateTime");
            public void SetStartDateTimeNull() => this["StartDateTime"] = DBNull.Value;
            public DateTime EndDateTime { get => (DateTime)this["EndDateTime"]; set => this["EndDateTime"] = value; }
            public bool IsEndDateTimeNull() => this.IsNull("EndDateTime");
            public void SetEndDateTimeNull() => this["EndDateTime"] = DBNull.Value;
            public int RequestState { get => (int)this["RequestState"]; set => this["RequestState"] = value; }
            public bool IsRequestStateNull() => this.IsNull("RequestState");
            public void SetRequestStateNull() => this["RequestState"] = DBNull.Value;
            public DateTime SubmissionDateTime { get => (DateTime)this["SubmissionDateTime"]; set => this["SubmissionDateTime"] = value; }
            public bool IsSubmissionDateTimeNull() => this.IsNull("SubmissionDateTime");
            public void SetSubmissionDateTimeNull() => this["SubmissionDateTime"] = DBNull.Value;
            public string EmployeeNotes { get => (string)this["EmployeeNotes"]; set => this["EmployeeNotes"] = value; }
            public bool IsEmployeeNotesNull() => this.IsNull("EmployeeNotes");
            public void SetEmployeeNotesNull() => this["EmployeeNotes"] = DBNull.Value;
            public string SupervisorNotes { get => (string)this["SupervisorNotes"]; set => this["SupervisorNotes"] = value; }
            public bool IsSupervisorNotesNull() => this.IsNull("SupervisorNotes");
            public void SetSupervisorNotesNull() => this["SupervisorNotes"] = DBNull.Value;
            public string BidNotes { get => (string)this["BidNotes"]; set => this["BidNotes"] = value; }
            public bool IsBidNotesNull() => this.IsNull("BidNotes");
            public void SetBidNotesNull() => this["BidNotes"] = DBNull.Value;
            public Guid bTimeEventID { get => (Guid)this["bTimeEventID"]; set => this["bTimeEventID"] = value; }
            public bool IsbTimeEventIDNull() => this.IsNull("bTimeEventID");
            public void SetbTimeEventIDNull() => this["bTimeEventID"] = DBNull.Value;
            public Guid bEmployeeID { get => (Guid)this["bEmployeeID"]; set => this["bEmployeeID"] = value; }
            public bool IsbEmployeeIDNull() => this.IsNull("bEmployeeID");
            public void SetbEmployeeIDNull() => this["bEmployeeID"] = DBNull.Value;
            public string bFirstName { get => (string)this["bFirstName"]; set => this["bFirstName"] = value; }
            public bool IsbFirstNameNull() => this.IsNull("bFirstName");
            public void SetbFirstNameNull() => this["bFirstName"] = DBNull.Value;
            public string bLastName { get => (string)this["bLastName"]; set => this["bLastName"] = value; }
            public bool IsbLastNameNull() => this.IsNull("bLastName");
            public void SetbLastNameNull() => this["bLastName"] = DBNull.Value;
            public DateTime bStartDateTime { get => (DateTime)this["bStartDateTime"]; set => this["bStartDateTime"] = value; }
            public bool IsbStartDateTimeNull() => this.IsNull("bStartDateTime");
            public void SetbStartDateTimeNull() => this["bStartDateTime"] = DBNull.Value;
            public DateTime bEndDateTime { get => (DateTime)this["bEndDateTime"]; set => this["bEndDateTime"] = value; }
            public bool IsbEndDateTimeNull() => this.IsNull("bEndDateTime");
            public void SetbEndDateTimeNull() => this["bEndDateTime"] = DBNull.Value;
        }
        public class tblShiftBulletinBoardRowChangeEvent : EventArgs {
            public tblShiftBulletinBoardRowChangeEvent(tblShiftBulletinBoardRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblShiftBulletinBoardRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblShiftBulletinBoardRowChangeEventHandler(object sender, tblShiftBulletinBoardRowChangeEvent e);
        public partial class tblInactiveRecurrenceConflictsDataTable : CCSDataTable<tblInactiveRecurrenceConflictsRow> {
            public tblInactiveRecurrenceConflictsDataTable() : base("tblInactiveRecurrenceConflicts", "TimeEventID", "TimeEventID", typeof(Guid), "RecurrenceID", typeof(Guid), "EventType", typeof(byte), "StartDateTime", typeof(DateTime), "EndDateTime", typeof(DateTime), "IsRecurrence", typeof(bool), "IsActive", typeof(bool), "DisplayName", typeof(string)) { }
            public DataColumn TimeEventIDColumn => this.Columns["TimeEventID"];
            public DataColumn RecurrenceIDColumn => this.Columns["RecurrenceID"];
            public DataColumn EventTypeColumn => this.Columns["EventType"];
            public DataColumn StartDateTimeColumn => this.Columns["StartDateTime"];
            public DataColumn EndDateTimeColumn => this.Columns["EndDateTime"];
            public DataColumn IsRecurrenceColumn => this.Columns["IsRecurrence"];
            public DataColumn IsActiveColumn => this.Columns["IsActive"];
            public DataColumn DisplayNameColumn => this.Columns["DisplayName"];
            public tblInactiveRecurrenceConflictsRow NewtblInactiveRecurrenceConflictsRow() => (tblInactiveRecurrenceConflictsRow)this.NewRow();
            public void AddtblInactiveRecurrenceConflictsRow(tblInactiveRecurrenceConflictsRow row) => this.Rows.Add(row);
            public tblInactiveRecurrenceConflictsRow AddtblInactiveRecurrenceConflictsRow(Guid TimeEventID, Guid RecurrenceID, byte EventType, DateTime StartDateTime, DateTime EndDateTime, bool IsRecurrence, bool IsActive, string DisplayName) { var row = NewtblInactiveRecurrenceConflictsRow(); row.ItemArray = new object[] { TimeEventID, RecurrenceID, EventType, StartDateTime, EndDateTime, IsRecurrence, IsActive, DisplayName }; this.Rows.Add(row); return row; }
            public void RemovetblInactiveRecurrenceConflictsRow(tblInactiveRecurrenceConflictsRow row) => this.Rows.Remove(row);
            public tblInactiveRecurrenceConflictsRow FindByTimeEventID(Guid TimeEventID) => (tblInactiveRecurrenceConflictsRow)this.Rows.Find(new object[] { TimeEventID });
            public event tblInactiveRecurrenceConflictsRowChangeEventHandler tblInactiveRecurrenceConflictsRowChanged;
            public event tblInactiveRecurrenceConflictsRowChangeEventHandler tblInactiveRecurrenceConflictsRowDeleted;
            protected override void OnRowChanged(DataRowChangeEventArgs e) { base.OnRowChanged(e); tblInactiveRecurrenceConflictsRowChanged?.Invoke(this, new tblInactiveRecurrenceConflictsRowChangeEvent((tblInactiveRecurrenceConflictsRow)e.Row, e.Action)); }
            protected override void OnRowDeleted(DataRowChangeEventArgs e) { base.OnRowDeleted(e); tblInactiveRecurrenceConflictsRowDeleted?.Invoke(this, new tblInactiveRecurrenceConflictsRowChangeEvent((tblInactiveRecurrenceConflictsRow)e.Row, e.Action)); }
        }
        public partial class tblInactiveRecurrenceConflictsRow : DataRow {
            internal tblInactiveRecurrenceConflictsRow(DataRowBuilder rb) : base(rb) { }
            public Guid TimeEventID { get => (Guid)this["TimeEventID"]; set => this["TimeEventID"] = value; }
            public Guid RecurrenceID { get => (Guid)this["RecurrenceID"]; set => this["RecurrenceID"] = value; }
            public bool IsRecurrenceIDNull() => this.IsNull("RecurrenceID");
            public void SetRecurrenceIDNull() => this["RecurrenceID"] = DBNull.Value;
            public byte EventType { get => (byte)this["EventType"]; set => this["EventType"] = value; }
            public bool IsEventTypeNull() => this.IsNull("EventType");
            public void SetEventTypeNull() => this["EventType"] = DBNull.Value;
            public DateTime StartDateTime { get => (DateTime)this["StartDateTime"]; set => this["StartDateTime"] = value; }
            public bool IsStartDateTimeNull() => this.IsNull("StartDateTime");
            public void SetStartDateTimeNull() => this["StartDateTime"] = DBNull.Value;
            public DateTime EndDateTime { get => (DateTime)this["EndDateTime"]; set => this["EndDateTime"] = value; }
            public bool IsEndDateTimeNull() => this.IsNull("EndDateTime");
            public void SetEndDateTimeNull() => this["EndDateTime"] = DBNull.Value;
            public bool IsRecurrence { get => (bool)this["IsRecurrence"]; set => this["IsRecurrence"] = value; }
            public bool IsActive { get => (bool)this["IsActive"]; set => this["IsActive"] = value; }
            public bool IsIsActiveNull() => this.IsNull("IsActive");
            public void SetIsActiveNull() => this["IsActive"] = DBNull.Value;
            public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
            public bool IsDisplayNameNull() => this.IsNull("DisplayName");
            public void SetDisplayNameNull() => this["DisplayName"] = DBNull.Value;
        }
        public class tblInactiveRecurrenceConflictsRowChangeEvent : EventArgs {
            public tblInactiveRecurrenceConflictsRowChangeEvent(tblInactiveRecurrenceConflictsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public tblInactiveRecurrenceConflictsRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblInactiveRecurrenceConflictsRowChangeEventHandler(object sender, tblInactiveRecurrenceConflictsRowChangeEvent e);
    }
}
