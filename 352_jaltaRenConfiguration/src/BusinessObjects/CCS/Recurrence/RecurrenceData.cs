using System;
using System.Data;

namespace jaltaRen.Framework.ContactCenterManagement.RecurrenceServices
{
    /// <summary>
    /// One recurrence rule as the scheduling tables keep it (tblRecurrence: the start, the end by
    /// date or count, and the daily, weekly, monthly or yearly pattern). A typed DataSet with the
    /// columns its writers set; RecurrenceFactory reads a row of it.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class RecurrenceData : DataSet
    {
        public RecurrenceData()
        {
            DataSetName = "RecurrenceData";
            Tables.Add(new tblRecurrenceDataTable());
        }

        public tblRecurrenceDataTable tblRecurrence { get { return (tblRecurrenceDataTable)Tables["tblRecurrence"]; } }

        public partial class tblRecurrenceDataTable : TypedTableBase<tblRecurrenceRow>
        {
            public tblRecurrenceDataTable()
            {
                TableName = "tblRecurrence";
                PrimaryKey = new[] { Columns.Add("RecurrenceID", typeof(Guid)) };
                Columns.Add("StartDate", typeof(DateTime));
                Columns.Add("StartTime", typeof(TimeSpan));
                Columns.Add("EndChoice", typeof(int));
                Columns.Add("MaxOccurrences", typeof(int));
                Columns.Add("EndDate", typeof(DateTime));
                Columns.Add("RecurrenceChoice", typeof(int));
                Columns.Add("DailyChoice", typeof(int));
                Columns.Add("DailyEveryNthDay", typeof(int));
                Columns.Add("WeeklyEveryNthWeek", typeof(int));
                Columns.Add("DaysOfWeek", typeof(sbyte));
                Columns.Add("MonthlyChoice", typeof(int));
                Columns.Add("MonthlyEveryNthMonth", typeof(int));
                Columns.Add("MonthlyDay", typeof(int));
                Columns.Add("MonthlyNthOccurrence", typeof(int));
                Columns.Add("MonthlyDayOfWeek", typeof(int));
                Columns.Add("MonthlyDayOccurrence", typeof(int));
                Columns.Add("MonthlyWeekDayType", typeof(int));
                Columns.Add("YearlyChoice", typeof(int));
                Columns.Add("YearlyEveryNthYear", typeof(int));
                Columns.Add("YearlyDayMonth", typeof(int));
                Columns.Add("YearlyDay", typeof(int));
                Columns.Add("YearlyDayOfWeekMonth", typeof(int));
                Columns.Add("YearlyNthOccurrence", typeof(int));
                Columns.Add("YearlyDayOfWeek", typeof(int));
                Columns.Add("YearlyDayOccurrence", typeof(int));
                Columns.Add("YearlyWeekDayMonth", typeof(int));
                Columns.Add("YearlyWeekDayType", typeof(int));
                Columns.Add("Duration", typeof(TimeSpan));
            }

            public tblRecurrenceRow NewtblRecurrenceRow() { return (tblRecurrenceRow)NewRow(); }

            public void AddtblRecurrenceRow(tblRecurrenceRow row) { Rows.Add(row); }

            public tblRecurrenceRow FindByRecurrenceID(Guid RecurrenceID) { return (tblRecurrenceRow)Rows.Find(new object[] { RecurrenceID }); }

            protected override DataTable CreateInstance() { return new tblRecurrenceDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tblRecurrenceRow(builder); }

            protected override Type GetRowType() { return typeof(tblRecurrenceRow); }
        }

        public partial class tblRecurrenceRow : DataRow
        {
            internal tblRecurrenceRow(DataRowBuilder rb) : base(rb) { }

            public Guid RecurrenceID { get { return (Guid)this["RecurrenceID"]; } set { this["RecurrenceID"] = value; } }
            public DateTime StartDate { get { return (DateTime)this["StartDate"]; } set { this["StartDate"] = value; } }
            public TimeSpan StartTime { get { return (TimeSpan)this["StartTime"]; } set { this["StartTime"] = value; } }
            public int EndChoice { get { return (int)this["EndChoice"]; } set { this["EndChoice"] = value; } }
            public int MaxOccurrences { get { return (int)this["MaxOccurrences"]; } set { this["MaxOccurrences"] = value; } }
            public DateTime EndDate { get { return (DateTime)this["EndDate"]; } set { this["EndDate"] = value; } }
            public int RecurrenceChoice { get { return (int)this["RecurrenceChoice"]; } set { this["RecurrenceChoice"] = value; } }
            public int DailyChoice { get { return (int)this["DailyChoice"]; } set { this["DailyChoice"] = value; } }
            public int DailyEveryNthDay { get { return (int)this["DailyEveryNthDay"]; } set { this["DailyEveryNthDay"] = value; } }
            public int WeeklyEveryNthWeek { get { return (int)this["WeeklyEveryNthWeek"]; } set { this["WeeklyEveryNthWeek"] = value; } }
            public sbyte DaysOfWeek { get { return (sbyte)this["DaysOfWeek"]; } set { this["DaysOfWeek"] = value; } }
            public int MonthlyChoice { get { return (int)this["MonthlyChoice"]; } set { this["MonthlyChoice"] = value; } }
            public int MonthlyEveryNthMonth { get { return (int)this["MonthlyEveryNthMonth"]; } set { this["MonthlyEveryNthMonth"] = value; } }
            public int MonthlyDay { get { return (int)this["MonthlyDay"]; } set { this["MonthlyDay"] = value; } }
            public int MonthlyNthOccurrence { get { return (int)this["MonthlyNthOccurrence"]; } set { this["MonthlyNthOccurrence"] = value; } }
            public int MonthlyDayOfWeek { get { return (int)this["MonthlyDayOfWeek"]; } set { this["MonthlyDayOfWeek"] = value; } }
            public int MonthlyDayOccurrence { get { return (int)this["MonthlyDayOccurrence"]; } set { this["MonthlyDayOccurrence"] = value; } }
            public int MonthlyWeekDayType { get { return (int)this["MonthlyWeekDayType"]; } set { this["MonthlyWeekDayType"] = value; } }
            public int YearlyChoice { get { return (int)this["YearlyChoice"]; } set { this["YearlyChoice"] = value; } }
            public int YearlyEveryNthYear { get { return (int)this["YearlyEveryNthYear"]; } set { this["YearlyEveryNthYear"] = value; } }
            public int YearlyDayMonth { get { return (int)this["YearlyDayMonth"]; } set { this["YearlyDayMonth"] = value; } }
            public int YearlyDay { get { return (int)this["YearlyDay"]; } set { this["YearlyDay"] = value; } }
            public int YearlyDayOfWeekMonth { get { return (int)this["YearlyDayOfWeekMonth"]; } set { this["YearlyDayOfWeekMonth"] = value; } }
            public int YearlyNthOccurrence { get { return (int)this["YearlyNthOccurrence"]; } set { this["YearlyNthOccurrence"] = value; } }
            public int YearlyDayOfWeek { get { return (int)this["YearlyDayOfWeek"]; } set { this["YearlyDayOfWeek"] = value; } }
            public int YearlyDayOccurrence { get { return (int)this["YearlyDayOccurrence"]; } set { this["YearlyDayOccurrence"] = value; } }
            public int YearlyWeekDayMonth { get { return (int)this["YearlyWeekDayMonth"]; } set { this["YearlyWeekDayMonth"] = value; } }
            public int YearlyWeekDayType { get { return (int)this["YearlyWeekDayType"]; } set { this["YearlyWeekDayType"] = value; } }
            public TimeSpan Duration { get { return (TimeSpan)this["Duration"]; } set { this["Duration"] = value; } }
        }
    }
}
