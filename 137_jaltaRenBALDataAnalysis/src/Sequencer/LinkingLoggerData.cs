// The typed DataSet LinkingLogger keeps its linkage map in (no .xsd survived): one LinkLogs table
// whose columns are those LinkingLogger adds, updates and dumps to CSV.
namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    using System;
    using System.Data;

    [System.ComponentModel.DesignerCategory("code")]
    public class LinkingLoggerData : DataSet
    {
        public LinkingLoggerData()
        {
            DataSetName = "LinkingLoggerData";
            LinkLogs = new LinkLogsDataTable();
            Tables.Add(LinkLogs);
        }

        public LinkLogsDataTable LinkLogs { get; }

        public class LinkLogsDataTable : TypedTableBase<LinkLogsRow>
        {
            public LinkLogsDataTable()
            {
                TableName = "LinkLogs";
                Columns.Add("Seq", typeof(long));
                Columns.Add("Function", typeof(string));
                Columns.Add("RecordKey", typeof(ulong));
                Columns.Add("PreviousRecordKey", typeof(ulong));
                Columns.Add("CurrentRecord", typeof(string));
                Columns.Add("PreviousRecord", typeof(string));
            }

            public LinkLogsRow AddLinkLogsRow(long Seq, string Function, ulong RecordKey, ulong PreviousRecordKey, string CurrentRecord, string PreviousRecord)
            {
                var row = (LinkLogsRow)NewRow();
                row.ItemArray = new object[] { Seq, Function, RecordKey, PreviousRecordKey, CurrentRecord, PreviousRecord };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new LinkLogsDataTable();
            protected override Type GetRowType() => typeof(LinkLogsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LinkLogsRow(builder);
        }

        public class LinkLogsRow : DataRow
        {
            internal LinkLogsRow(DataRowBuilder rb) : base(rb) { }
            public long Seq { get => (long)this["Seq"]; set => this["Seq"] = value; }
            public string Function { get => this["Function"] as string; set => this["Function"] = value; }
            public ulong RecordKey { get => (ulong)this["RecordKey"]; set => this["RecordKey"] = value; }
            public ulong PreviousRecordKey { get => (ulong)this["PreviousRecordKey"]; set => this["PreviousRecordKey"] = value; }
            public string CurrentRecord { get => this["CurrentRecord"] as string; set => this["CurrentRecord"] = value; }
            public string PreviousRecord { get => this["PreviousRecord"] as string; set => this["PreviousRecord"] = value; }
        }
    }
}
