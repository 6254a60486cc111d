// The typed tables and rows of DSDataAnalysis that no piece of it holds (DSDataAnalysis.cs has only row events), and
// the DataSet members they need: each table's columns and types are those SmartInspectorMgr (137) writes into its rows
// and the inspectors (007) read; the tables are named as DataAnalysisDataTables names them, and the parsed-event and
// analyzed keys that SmartInspectorMgr reads from a new row count up by themselves.
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types {
    using System;
    using System.Data;
    using YourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

    [Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlRoot("DSDataAnalysis")]
    public partial class DSDataAnalysis {
        public partial class ACDParsedReturnCodeLookupDataTable : YourSite.DSYourSiteTable<ACDParsedReturnCodeLookupRow> {
            public ACDParsedReturnCodeLookupDataTable() : base("ACDParsedReturnCodeLookup", "PKey", typeof(System.Int32), "Description", typeof(System.String)) { }
            internal ACDParsedReturnCodeLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public ACDParsedReturnCodeLookupRow NewACDParsedReturnCodeLookupRow() => (ACDParsedReturnCodeLookupRow)NewRow();
            public void AddACDParsedReturnCodeLookupRow(ACDParsedReturnCodeLookupRow row) => Rows.Add(row);
        }
        public partial class ACDParsedReturnCodeLookupRow : DataRow {
            private ACDParsedReturnCodeLookupDataTable table;
            internal ACDParsedReturnCodeLookupRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedReturnCodeLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Description { get => this[this.table.DescriptionColumn] as string; set => this[this.table.DescriptionColumn] = value; }
        }
        public class ACDParsedReturnCodeLookupRowChangeEvent : EventArgs {
            public ACDParsedReturnCodeLookupRowChangeEvent(ACDParsedReturnCodeLookupRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDParsedReturnCodeLookupRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDAnalyzedElementDataTable : YourSite.DSYourSiteTable<ACDAnalyzedElementRow> {
            public ACDAnalyzedElementDataTable() : base("ACDAnalyzedElement", "FKAnalyzed", typeof(System.Int32), "Device_Type", typeof(System.Int32), "Device_PKey", typeof(System.Guid)) { }
            internal ACDAnalyzedElementDataTable(DataTable table) : base(table) { }
            public DataColumn FKAnalyzedColumn => Columns["FKAnalyzed"];
            public DataColumn Device_TypeColumn => Columns["Device_Type"];
            public DataColumn Device_PKeyColumn => Columns["Device_PKey"];
            public ACDAnalyzedElementRow NewACDAnalyzedElementRow() => (ACDAnalyzedElementRow)NewRow();
            public void AddACDAnalyzedElementRow(ACDAnalyzedElementRow row) => Rows.Add(row);
        }
        public partial class ACDAnalyzedElementRow : DataRow {
            private ACDAnalyzedElementDataTable table;
            internal ACDAnalyzedElementRow(DataRowBuilder rb) : base(rb) { this.table = (ACDAnalyzedElementDataTable)this.Table; }
            public int FKAnalyzed { get => (int)this[this.table.FKAnalyzedColumn]; set => this[this.table.FKAnalyzedColumn] = value; }
            public int Device_Type { get => (int)this[this.table.Device_TypeColumn]; set => this[this.table.Device_TypeColumn] = value; }
            public System.Guid Device_PKey { get => (System.Guid)this[this.table.Device_PKeyColumn]; set => this[this.table.Device_PKeyColumn] = value; }
        }
        public class ACDAnalyzedElementRowChangeEvent : EventArgs {
            public ACDAnalyzedElementRowChangeEvent(ACDAnalyzedElementRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDAnalyzedElementRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDAnalyzedDataTable : YourSite.DSYourSiteTable<ACDAnalyzedRow> {
            public ACDAnalyzedDataTable() : base("ACDAnalyzed", "PKey", typeof(System.Int32), "FKParsed", typeof(System.Int32), "ACD_Time", typeof(System.String), "Return_Code", typeof(System.Int32)) { Columns["PKey"].AutoIncrement = true; }
            internal ACDAnalyzedDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn FKParsedColumn => Columns["FKParsed"];
            public DataColumn ACD_TimeColumn => Columns["ACD_Time"];
            public DataColumn Return_CodeColumn => Columns["Return_Code"];
            public ACDAnalyzedRow NewACDAnalyzedRow() => (ACDAnalyzedRow)NewRow();
            public void AddACDAnalyzedRow(ACDAnalyzedRow row) => Rows.Add(row);
        }
        public partial class ACDAnalyzedRow : DataRow {
            private ACDAnalyzedDataTable table;
            internal ACDAnalyzedRow(DataRowBuilder rb) : base(rb) { this.table = (ACDAnalyzedDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public int FKParsed { get => (int)this[this.table.FKParsedColumn]; set => this[this.table.FKParsedColumn] = value; }
            public string ACD_Time { get => this[this.table.ACD_TimeColumn] as string; set => this[this.table.ACD_TimeColumn] = value; }
            public int Return_Code { get => (int)this[this.table.Return_CodeColumn]; set => this[this.table.Return_CodeColumn] = value; }
        }
        public class ACDAnalyzedRowChangeEvent : EventArgs {
            public ACDAnalyzedRowChangeEvent(ACDAnalyzedRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDAnalyzedRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDFunctionCodeLookupDataTable : YourSite.DSYourSiteTable<ACDFunctionCodeLookupRow> {
            public ACDFunctionCodeLookupDataTable() : base("ACDFunctionCodeLookup", "PKey", typeof(System.Int32), "Description", typeof(System.String)) { }
            internal ACDFunctionCodeLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public ACDFunctionCodeLookupRow NewACDFunctionCodeLookupRow() => (ACDFunctionCodeLookupRow)NewRow();
            public void AddACDFunctionCodeLookupRow(ACDFunctionCodeLookupRow row) => Rows.Add(row);
        }
        public partial class ACDFunctionCodeLookupRow : DataRow {
            private ACDFunctionCodeLookupDataTable table;
            internal ACDFunctionCodeLookupRow(DataRowBuilder rb) : base(rb) { this.table = (ACDFunctionCodeLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Description { get => this[this.table.DescriptionColumn] as string; set => this[this.table.DescriptionColumn] = value; }
        }
        public class ACDFunctionCodeLookupRowChangeEvent : EventArgs {
            public ACDFunctionCodeLookupRowChangeEvent(ACDFunctionCodeLookupRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDFunctionCodeLookupRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDIdleModifierLookupDataTable : YourSite.DSYourSiteTable<ACDIdleModifierLookupRow> {
            public ACDIdleModifierLookupDataTable() : base("ACDIdleModifierLookup", "PKey", typeof(System.Int32), "Description", typeof(System.String)) { }
            internal ACDIdleModifierLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public ACDIdleModifierLookupRow NewACDIdleModifierLookupRow() => (ACDIdleModifierLookupRow)NewRow();
            public void AddACDIdleModifierLookupRow(ACDIdleModifierLookupRow row) => Rows.Add(row);
        }
        public partial class ACDIdleModifierLookupRow : DataRow {
            private ACDIdleModifierLookupDataTable table;
            internal ACDIdleModifierLookupRow(DataRowBuilder rb) : base(rb) { this.table = (ACDIdleModifierLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Description { get => this[this.table.DescriptionColumn] as string; set => this[this.table.DescriptionColumn] = value; }
        }
        public class ACDIdleModifierLookupRowChangeEvent : EventArgs {
            public ACDIdleModifierLookupRowChangeEvent(ACDIdleModifierLookupRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDIdleModifierLookupRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDParsedAgentEventsDataTable : YourSite.DSYourSiteTable<ACDParsedAgentEventsRow> {
            public ACDParsedAgentEventsDataTable() : base("ACDParsedAgentEvents", "PKey", typeof(System.Int32), "FKMediaServer", typeof(System.Guid), "RecordDay", typeof(System.DateTime), "RecordTime", typeof(System.DateTime), "SequenceNumber", typeof(System.Int32), "FKFunctionCode", typeof(System.Int32), "FKReturnCode", typeof(System.Int32), "FKIdleModifier", typeof(System.Int32), "LineNumber", typeof(System.Int32), "AgentID", typeof(System.String), "ExtnQueueID", typeof(System.String), "QueueID", typeof(System.String), "CallID", typeof(System.String), "CausedByIP", typeof(System.String), "CausedByName", typeof(System.String), "Reason", typeof(System.String), "Record", typeof(System.String), "AgentsAvailable", typeof(System.Int32), "CallsWaiting", typeof(System.Int32), "LongestWaiting", typeof(System.Int32), "RemoteCallsWaiting", typeof(System.Int32), "RemoteLongestWaiting", typeof(System.Int32)) { Columns["PKey"].AutoIncrement = true; }
            internal ACDParsedAgentEventsDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordDayColumn => Columns["RecordDay"];
            public DataColumn RecordTimeColumn => Columns["RecordTime"];
            public DataColumn SequenceNumberColumn => Columns["SequenceNumber"];
            public DataColumn FKFunctionCodeColumn => Columns["FKFunctionCode"];
            public DataColumn FKReturnCodeColumn => Columns["FKReturnCode"];
            public DataColumn FKIdleModifierColumn => Columns["FKIdleModifier"];
            public DataColumn LineNumberColumn => Columns["LineNumber"];
            public DataColumn AgentIDColumn => Columns["AgentID"];
            public DataColumn ExtnQueueIDColumn => Columns["ExtnQueueID"];
            public DataColumn QueueIDColumn => Columns["QueueID"];
            public DataColumn CallIDColumn => Columns["CallID"];
            public DataColumn CausedByIPColumn => Columns["CausedByIP"];
            public DataColumn CausedByNameColumn => Columns["CausedByName"];
            public DataColumn ReasonColumn => Columns["Reason"];
            public DataColumn RecordColumn => Columns["Record"];
            public DataColumn AgentsAvailableColumn => Columns["AgentsAvailable"];
            public DataColumn CallsWaitingColumn => Columns["CallsWaiting"];
            public DataColumn LongestWaitingColumn => Columns["LongestWaiting"];
            public DataColumn RemoteCallsWaitingColumn => Columns["RemoteCallsWaiting"];
            public DataColumn RemoteLongestWaitingColumn => Columns["RemoteLongestWaiting"];
            public ACDParsedAgentEventsRow NewACDParsedAgentEventsRow() => (ACDParsedAgentEventsRow)NewRow();
            public void AddACDParsedAgentEventsRow(ACDParsedAgentEventsRow row) => Rows.Add(row);
        }
        public partial class ACDParsedAgentEventsRow : DataRow {
            private ACDParsedAgentEventsDataTable table;
            internal ACDParsedAgentEventsRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedAgentEventsDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public System.DateTime RecordDay { get => (System.DateTime)this[this.table.RecordDayColumn]; set => this[this.table.RecordDayColumn] = value; }
            public System.DateTime RecordTime { get => (System.DateTime)this[this.table.RecordTimeColumn]; set => this[this.table.RecordTimeColumn] = value; }
            public int SequenceNumber { get => (int)this[this.table.SequenceNumberColumn]; set => this[this.table.SequenceNumberColumn] = value; }
            public int FKFunctionCode { get => (int)this[this.table.FKFunctionCodeColumn]; set => this[this.table.FKFunctionCodeColumn] = value; }
            public int FKReturnCode { get => (int)this[this.table.FKReturnCodeColumn]; set => this[this.table.FKReturnCodeColumn] = value; }
            public int FKIdleModifier { get => (int)this[this.table.FKIdleModifierColumn]; set => this[this.table.FKIdleModifierColumn] = value; }
            public int LineNumber { get => (int)this[this.table.LineNumberColumn]; set => this[this.table.LineNumberColumn] = value; }
            public string AgentID { get => this[this.table.AgentIDColumn] as string; set => this[this.table.AgentIDColumn] = value; }
            public string ExtnQueueID { get => this[this.table.ExtnQueueIDColumn] as string; set => this[this.table.ExtnQueueIDColumn] = value; }
            public string QueueID { get => this[this.table.QueueIDColumn] as string; set => this[this.table.QueueIDColumn] = value; }
            public string CallID { get => this[this.table.CallIDColumn] as string; set => this[this.table.CallIDColumn] = value; }
            public string CausedByIP { get => this[this.table.CausedByIPColumn] as string; set => this[this.table.CausedByIPColumn] = value; }
            public string CausedByName { get => this[this.table.CausedByNameColumn] as string; set => this[this.table.CausedByNameColumn] = value; }
            public string Reason { get => this[this.table.ReasonColumn] as string; set => this[this.table.ReasonColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
            public int AgentsAvailable { get => (int)this[this.table.AgentsAvailableColumn]; set => this[this.table.AgentsAvailableColumn] = value; }
            public int CallsWaiting { get => (int)this[this.table.CallsWaitingColumn]; set => this[this.table.CallsWaitingColumn] = value; }
            public int LongestWaiting { get => (int)this[this.table.LongestWaitingColumn]; set => this[this.table.LongestWaitingColumn] = value; }
            public int RemoteCallsWaiting { get => (int)this[this.table.RemoteCallsWaitingColumn]; set => this[this.table.RemoteCallsWaitingColumn] = value; }
            public int RemoteLongestWaiting { get => (int)this[this.table.RemoteLongestWaitingColumn]; set => this[this.table.RemoteLongestWaitingColumn] = value; }
        }
        public class ACDParsedAgentEventsRowChangeEvent : EventArgs {
            public ACDParsedAgentEventsRowChangeEvent(ACDParsedAgentEventsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDParsedAgentEventsRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDParsedDateEventsDataTable : YourSite.DSYourSiteTable<ACDParsedDateEventsRow> {
            public ACDParsedDateEventsDataTable() : base("ACDParsedDateEvents", "FKMediaServer", typeof(System.Guid), "RecordDate", typeof(System.DateTime), "RecordTime", typeof(System.DateTime), "SequenceNumber", typeof(System.Int32), "FKFunctionCode", typeof(System.Int32), "FKReturnCode", typeof(System.Int32), "Record", typeof(System.String)) { }
            internal ACDParsedDateEventsDataTable(DataTable table) : base(table) { }
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordDateColumn => Columns["RecordDate"];
            public DataColumn RecordTimeColumn => Columns["RecordTime"];
            public DataColumn SequenceNumberColumn => Columns["SequenceNumber"];
            public DataColumn FKFunctionCodeColumn => Columns["FKFunctionCode"];
            public DataColumn FKReturnCodeColumn => Columns["FKReturnCode"];
            public DataColumn RecordColumn => Columns["Record"];
            public ACDParsedDateEventsRow NewACDParsedDateEventsRow() => (ACDParsedDateEventsRow)NewRow();
            public void AddACDParsedDateEventsRow(ACDParsedDateEventsRow row) => Rows.Add(row);
        }
        public partial class ACDParsedDateEventsRow : DataRow {
            private ACDParsedDateEventsDataTable table;
            internal ACDParsedDateEventsRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedDateEventsDataTable)this.Table; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public System.DateTime RecordDate { get => (System.DateTime)this[this.table.RecordDateColumn]; set => this[this.table.RecordDateColumn] = value; }
            public System.DateTime RecordTime { get => (System.DateTime)this[this.table.RecordTimeColumn]; set => this[this.table.RecordTimeColumn] = value; }
            public int SequenceNumber { get => (int)this[this.table.SequenceNumberColumn]; set => this[this.table.SequenceNumberColumn] = value; }
            public int FKFunctionCode { get => (int)this[this.table.FKFunctionCodeColumn]; set => this[this.table.FKFunctionCodeColumn] = value; }
            public int FKReturnCode { get => (int)this[this.table.FKReturnCodeColumn]; set => this[this.table.FKReturnCodeColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
        }
        public class ACDParsedDateEventsRowChangeEvent : EventArgs {
            public ACDParsedDateEventsRowChangeEvent(ACDParsedDateEventsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDParsedDateEventsRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDParsedMiTAIQueueSyncEventsDataTable : YourSite.DSYourSiteTable<ACDParsedMiTAIQueueSyncEventsRow> {
            public ACDParsedMiTAIQueueSyncEventsDataTable() : base("ACDParsedMiTAIQueueSyncEvents", "FKMediaServer", typeof(System.Guid), "RecordDay", typeof(System.DateTime), "RecordTime", typeof(System.DateTime), "SequenceNum", typeof(System.Int32), "FKFunctionCode", typeof(System.Int32), "FKReturnCode", typeof(System.Int32), "FKDeviceType", typeof(System.Int32), "Reporting", typeof(System.String), "Dialable", typeof(System.String), "Name", typeof(System.String), "Record", typeof(System.String)) { }
            internal ACDParsedMiTAIQueueSyncEventsDataTable(DataTable table) : base(table) { }
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordDayColumn => Columns["RecordDay"];
            public DataColumn RecordTimeColumn => Columns["RecordTime"];
            public DataColumn SequenceNumColumn => Columns["SequenceNum"];
            public DataColumn FKFunctionCodeColumn => Columns["FKFunctionCode"];
            public DataColumn FKReturnCodeColumn => Columns["FKReturnCode"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn ReportingColumn => Columns["Reporting"];
            public DataColumn DialableColumn => Columns["Dialable"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn RecordColumn => Columns["Record"];
            public ACDParsedMiTAIQueueSyncEventsRow NewACDParsedMiTAIQueueSyncEventsRow() => (ACDParsedMiTAIQueueSyncEventsRow)NewRow();
            public void AddACDParsedMiTAIQueueSyncEventsRow(ACDParsedMiTAIQueueSyncEventsRow row) => Rows.Add(row);
        }
        public partial class ACDParsedMiTAIQueueSyncEventsRow : DataRow {
            private ACDParsedMiTAIQueueSyncEventsDataTable table;
            internal ACDParsedMiTAIQueueSyncEventsRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedMiTAIQueueSyncEventsDataTable)this.Table; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public System.DateTime RecordDay { get => (System.DateTime)this[this.table.RecordDayColumn]; set => this[this.table.RecordDayColumn] = value; }
            public System.DateTime RecordTime { get => (System.DateTime)this[this.table.RecordTimeColumn]; set => this[this.table.RecordTimeColumn] = value; }
            public int SequenceNum { get => (int)this[this.table.SequenceNumColumn]; set => this[this.table.SequenceNumColumn] = value; }
            public int FKFunctionCode { get => (int)this[this.table.FKFunctionCodeColumn]; set => this[this.table.FKFunctionCodeColumn] = value; }
            public int FKReturnCode { get => (int)this[this.table.FKReturnCodeColumn]; set => this[this.table.FKReturnCodeColumn] = value; }
            public int FKDeviceType { get => (int)this[this.table.FKDeviceTypeColumn]; set => this[this.table.FKDeviceTypeColumn] = value; }
            public string Reporting { get => this[this.table.ReportingColumn] as string; set => this[this.table.ReportingColumn] = value; }
            public string Dialable { get => this[this.table.DialableColumn] as string; set => this[this.table.DialableColumn] = value; }
            public string Name { get => this[this.table.NameColumn] as string; set => this[this.table.NameColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
        }
        public partial class ACDParsedNonACDFormatEventsDataTable : YourSite.DSYourSiteTable<ACDParsedNonACDFormatEventsRow> {
            public ACDParsedNonACDFormatEventsDataTable() : base("ACDParsedNonACDFormatEvents", "FKMediaServer", typeof(System.Guid), "Record", typeof(System.String)) { }
            internal ACDParsedNonACDFormatEventsDataTable(DataTable table) : base(table) { }
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordColumn => Columns["Record"];
            public ACDParsedNonACDFormatEventsRow NewACDParsedNonACDFormatEventsRow() => (ACDParsedNonACDFormatEventsRow)NewRow();
            public void AddACDParsedNonACDFormatEventsRow(ACDParsedNonACDFormatEventsRow row) => Rows.Add(row);
        }
        public partial class ACDParsedNonACDFormatEventsRow : DataRow {
            private ACDParsedNonACDFormatEventsDataTable table;
            internal ACDParsedNonACDFormatEventsRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedNonACDFormatEventsDataTable)this.Table; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
        }
        public class ACDParsedNonACDFormatEventsRowChangeEvent : EventArgs {
            public ACDParsedNonACDFormatEventsRowChangeEvent(ACDParsedNonACDFormatEventsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDParsedNonACDFormatEventsRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class ACDParsedQueueAgentGrpEventsDataTable : YourSite.DSYourSiteTable<ACDParsedQueueAgentGrpEventsRow> {
            public ACDParsedQueueAgentGrpEventsDataTable() : base("ACDParsedQueueAgentGrpEvents", "FKMediaServer", typeof(System.Guid), "RecordDay", typeof(System.DateTime), "RecordTime", typeof(System.DateTime), "SequenceNumber", typeof(System.Int32), "FKFunctionCode", typeof(System.Int32), "FKReturnCode", typeof(System.Int32), "QueueID", typeof(System.String), "CausedByIP", typeof(System.String), "CausedByName", typeof(System.String), "Reason", typeof(System.String), "Record", typeof(System.String), "AgentsAvailable", typeof(System.Int32), "CallsWaiting", typeof(System.Int32), "LongestWaiting", typeof(System.Int32), "RemoteCallsWaiting", typeof(System.Int32), "RemoteLongestWaiting", typeof(System.Int32), "CallID", typeof(System.String)) { }
            internal ACDParsedQueueAgentGrpEventsDataTable(DataTable table) : base(table) { }
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordDayColumn => Columns["RecordDay"];
            public DataColumn RecordTimeColumn => Columns["RecordTime"];
            public DataColumn SequenceNumberColumn => Columns["SequenceNumber"];
            public DataColumn FKFunctionCodeColumn => Columns["FKFunctionCode"];
            public DataColumn FKReturnCodeColumn => Columns["FKReturnCode"];
            public DataColumn QueueIDColumn => Columns["QueueID"];
            public DataColumn CausedByIPColumn => Columns["CausedByIP"];
            public DataColumn CausedByNameColumn => Columns["CausedByName"];
            public DataColumn ReasonColumn => Columns["Reason"];
            public DataColumn RecordColumn => Columns["Record"];
            public DataColumn AgentsAvailableColumn => Columns["AgentsAvailable"];
            public DataColumn CallsWaitingColumn => Columns["CallsWaiting"];
            public DataColumn LongestWaitingColumn => Columns["LongestWaiting"];
            public DataColumn RemoteCallsWaitingColumn => Columns["RemoteCallsWaiting"];
            public DataColumn RemoteLongestWaitingColumn => Columns["RemoteLongestWaiting"];
            public DataColumn CallIDColumn => Columns["CallID"];
            public ACDParsedQueueAgentGrpEventsRow NewACDParsedQueueAgentGrpEventsRow() => (ACDParsedQueueAgentGrpEventsRow)NewRow();
            public void AddACDParsedQueueAgentGrpEventsRow(ACDParsedQueueAgentGrpEventsRow row) => Rows.Add(row);
        }
        public partial class ACDParsedQueueAgentGrpEventsRow : DataRow {
            private ACDParsedQueueAgentGrpEventsDataTable table;
            internal ACDParsedQueueAgentGrpEventsRow(DataRowBuilder rb) : base(rb) { this.table = (ACDParsedQueueAgentGrpEventsDataTable)this.Table; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public System.DateTime RecordDay { get => (System.DateTime)this[this.table.RecordDayColumn]; set => this[this.table.RecordDayColumn] = value; }
            public System.DateTime RecordTime { get => (System.DateTime)this[this.table.RecordTimeColumn]; set => this[this.table.RecordTimeColumn] = value; }
            public int SequenceNumber { get => (int)this[this.table.SequenceNumberColumn]; set => this[this.table.SequenceNumberColumn] = value; }
            public int FKFunctionCode { get => (int)this[this.table.FKFunctionCodeColumn]; set => this[this.table.FKFunctionCodeColumn] = value; }
            public int FKReturnCode { get => (int)this[this.table.FKReturnCodeColumn]; set => this[this.table.FKReturnCodeColumn] = value; }
            public string QueueID { get => this[this.table.QueueIDColumn] as string; set => this[this.table.QueueIDColumn] = value; }
            public string CausedByIP { get => this[this.table.CausedByIPColumn] as string; set => this[this.table.CausedByIPColumn] = value; }
            public string CausedByName { get => this[this.table.CausedByNameColumn] as string; set => this[this.table.CausedByNameColumn] = value; }
            public string Reason { get => this[this.table.ReasonColumn] as string; set => this[this.table.ReasonColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
            public int AgentsAvailable { get => (int)this[this.table.AgentsAvailableColumn]; set => this[this.table.AgentsAvailableColumn] = value; }
            public int CallsWaiting { get => (int)this[this.table.CallsWaitingColumn]; set => this[this.table.CallsWaitingColumn] = value; }
            public int LongestWaiting { get => (int)this[this.table.LongestWaitingColumn]; set => this[this.table.LongestWaitingColumn] = value; }
            public int RemoteCallsWaiting { get => (int)this[this.table.RemoteCallsWaitingColumn]; set => this[this.table.RemoteCallsWaitingColumn] = value; }
            public int RemoteLongestWaiting { get => (int)this[this.table.RemoteLongestWaitingColumn]; set => this[this.table.RemoteLongestWaitingColumn] = value; }
            public string CallID { get => (string)this[this.table.CallIDColumn]; set => this[this.table.CallIDColumn] = value; }
        }
        public class ACDParsedQueueAgentGrpEventsRowChangeEvent : EventArgs {
            public ACDParsedQueueAgentGrpEventsRowChangeEvent(ACDParsedQueueAgentGrpEventsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ACDParsedQueueAgentGrpEventsRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class AgentShiftDataTable : YourSite.DSYourSiteTable<AgentShiftRow> {
            public AgentShiftDataTable() : base("AgentShift", "FKParsed", typeof(System.Int32), "FKAgent", typeof(System.Guid), "FKMediaServer", typeof(System.Guid), "AgentID", typeof(System.String), "Extn", typeof(System.String), "Login", typeof(System.DateTime), "Logout", typeof(System.DateTime), "ACDCount", typeof(System.Int32), "ACDDuration", typeof(System.Int32), "DNDCount", typeof(System.Int32), "DNDDuration", typeof(System.Int32), "HoldACDCount", typeof(System.Int32), "HoldACDDuration", typeof(System.Int32), "HoldNonACDCount", typeof(System.Int32), "HoldNonACDDuration", typeof(System.Int32), "HoldOutCount", typeof(System.Int32), "HoldOutDuration", typeof(System.Int32), "MKBCount", typeof(System.Int32), "MKBDuration", typeof(System.Int32), "NonACDCount", typeof(System.Int32), "NonACDDuration", typeof(System.Int32), "OutCount", typeof(System.Int32), "OutDuration", typeof(System.Int32), "RingingCount", typeof(System.Int32), "RingingDuration", typeof(System.Int32), "ShortACDCount", typeof(System.Int32), "WTCount", typeof(System.Int32), "WTDuration", typeof(System.Int32)) { }
            internal AgentShiftDataTable(DataTable table) : base(table) { }
            public DataColumn FKParsedColumn => Columns["FKParsed"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn AgentIDColumn => Columns["AgentID"];
            public DataColumn ExtnColumn => Columns["Extn"];
            public DataColumn LoginColumn => Columns["Login"];
            public DataColumn LogoutColumn => Columns["Logout"];
            public DataColumn ACDCountColumn => Columns["ACDCount"];
            public DataColumn ACDDurationColumn => Columns["ACDDuration"];
            public DataColumn DNDCountColumn => Columns["DNDCount"];
            public DataColumn DNDDurationColumn => Columns["DNDDuration"];
            public DataColumn HoldACDCountColumn => Columns["HoldACDCount"];
            public DataColumn HoldACDDurationColumn => Columns["HoldACDDuration"];
            public DataColumn HoldNonACDCountColumn => Columns["HoldNonACDCount"];
            public DataColumn HoldNonACDDurationColumn => Columns["HoldNonACDDuration"];
            public DataColumn HoldOutCountColumn => Columns["HoldOutCount"];
            public DataColumn HoldOutDurationColumn => Columns["HoldOutDuration"];
            public DataColumn MKBCountColumn => Columns["MKBCount"];
            public DataColumn MKBDurationColumn => Columns["MKBDuration"];
            public DataColumn NonACDCountColumn => Columns["NonACDCount"];
            public DataColumn NonACDDurationColumn => Columns["NonACDDuration"];
            public DataColumn OutCountColumn => Columns["OutCount"];
            public DataColumn OutDurationColumn => Columns["OutDuration"];
            public DataColumn RingingCountColumn => Columns["RingingCount"];
            public DataColumn RingingDurationColumn => Columns["RingingDuration"];
            public DataColumn ShortACDCountColumn => Columns["ShortACDCount"];
            public DataColumn WTCountColumn => Columns["WTCount"];
            public DataColumn WTDurationColumn => Columns["WTDuration"];
            public AgentShiftRow NewAgentShiftRow() => (AgentShiftRow)NewRow();
            public void AddAgentShiftRow(AgentShiftRow row) => Rows.Add(row);
        }
        public partial class AgentShiftRow : DataRow {
            private AgentShiftDataTable table;
            internal AgentShiftRow(DataRowBuilder rb) : base(rb) { this.table = (AgentShiftDataTable)this.Table; }
            public int FKParsed { get => (int)this[this.table.FKParsedColumn]; set => this[this.table.FKParsedColumn] = value; }
            public System.Guid FKAgent { get => (System.Guid)this[this.table.FKAgentColumn]; set => this[this.table.FKAgentColumn] = value; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public string AgentID { get => this[this.table.AgentIDColumn] as string; set => this[this.table.AgentIDColumn] = value; }
            public string Extn { get => this[this.table.ExtnColumn] as string; set => this[this.table.ExtnColumn] = value; }
            public System.DateTime Login { get => (System.DateTime)this[this.table.LoginColumn]; set => this[this.table.LoginColumn] = value; }
            public System.DateTime Logout { get => (System.DateTime)this[this.table.LogoutColumn]; set => this[this.table.LogoutColumn] = value; }
            public int ACDCount { get => (int)this[this.table.ACDCountColumn]; set => this[this.table.ACDCountColumn] = value; }
            public int ACDDuration { get => (int)this[this.table.ACDDurationColumn]; set => this[this.table.ACDDurationColumn] = value; }
            public int DNDCount { get => (int)this[this.table.DNDCountColumn]; set => this[this.table.DNDCountColumn] = value; }
            public int DNDDuration { get => (int)this[this.table.DNDDurationColumn]; set => this[this.table.DNDDurationColumn] = value; }
            public int HoldACDCount { get => (int)this[this.table.HoldACDCountColumn]; set => this[this.table.HoldACDCountColumn] = value; }
            public int HoldACDDuration { get => (int)this[this.table.HoldACDDurationColumn]; set => this[this.table.HoldACDDurationColumn] = value; }
            public int HoldNonACDCount { get => (int)this[this.table.HoldNonACDCountColumn]; set => this[this.table.HoldNonACDCountColumn] = value; }
            public int HoldNonACDDuration { get => (int)this[this.table.HoldNonACDDurationColumn]; set => this[this.table.HoldNonACDDurationColumn] = value; }
            public int HoldOutCount { get => (int)this[this.table.HoldOutCountColumn]; set => this[this.table.HoldOutCountColumn] = value; }
            public int HoldOutDuration { get => (int)this[this.table.HoldOutDurationColumn]; set => this[this.table.HoldOutDurationColumn] = value; }
            public int MKBCount { get => (int)this[this.table.MKBCountColumn]; set => this[this.table.MKBCountColumn] = value; }
            public int MKBDuration { get => (int)this[this.table.MKBDurationColumn]; set => this[this.table.MKBDurationColumn] = value; }
            public int NonACDCount { get => (int)this[this.table.NonACDCountColumn]; set => this[this.table.NonACDCountColumn] = value; }
            public int NonACDDuration { get => (int)this[this.table.NonACDDurationColumn]; set => this[this.table.NonACDDurationColumn] = value; }
            public int OutCount { get => (int)this[this.table.OutCountColumn]; set => this[this.table.OutCountColumn] = value; }
            public int OutDuration { get => (int)this[this.table.OutDurationColumn]; set => this[this.table.OutDurationColumn] = value; }
            public int RingingCount { get => (int)this[this.table.RingingCountColumn]; set => this[this.table.RingingCountColumn] = value; }
            public int RingingDuration { get => (int)this[this.table.RingingDurationColumn]; set => this[this.table.RingingDurationColumn] = value; }
            public int ShortACDCount { get => (int)this[this.table.ShortACDCountColumn]; set => this[this.table.ShortACDCountColumn] = value; }
            public int WTCount { get => (int)this[this.table.WTCountColumn]; set => this[this.table.WTCountColumn] = value; }
            public int WTDuration { get => (int)this[this.table.WTDurationColumn]; set => this[this.table.WTDurationColumn] = value; }
        }
        public class AgentShiftRowChangeEvent : EventArgs {
            public AgentShiftRowChangeEvent(AgentShiftRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public AgentShiftRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class AgentStateDataTable : YourSite.DSYourSiteTable<AgentStateRow> {
            public AgentStateDataTable() : base("AgentState", "FKParsed", typeof(System.Int32), "FKAgent", typeof(System.Guid), "FKMediaServer", typeof(System.Guid), "AgentID", typeof(System.String), "IsLoggedIn", typeof(System.Boolean), "LoginStart", typeof(System.DateTime), "IsDND", typeof(System.Boolean), "DNDStart", typeof(System.DateTime), "IsMKB", typeof(System.Boolean), "MKBStart", typeof(System.DateTime), "MKBCode", typeof(System.String), "OverridingLineState", typeof(System.Int32), "OverridingLineStart", typeof(System.DateTime)) { }
            internal AgentStateDataTable(DataTable table) : base(table) { }
            public DataColumn FKParsedColumn => Columns["FKParsed"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn AgentIDColumn => Columns["AgentID"];
            public DataColumn IsLoggedInColumn => Columns["IsLoggedIn"];
            public DataColumn LoginStartColumn => Columns["LoginStart"];
            public DataColumn IsDNDColumn => Columns["IsDND"];
            public DataColumn DNDStartColumn => Columns["DNDStart"];
            public DataColumn IsMKBColumn => Columns["IsMKB"];
            public DataColumn MKBStartColumn => Columns["MKBStart"];
            public DataColumn MKBCodeColumn => Columns["MKBCode"];
            public DataColumn OverridingLineStateColumn => Columns["OverridingLineState"];
            public DataColumn OverridingLineStartColumn => Columns["OverridingLineStart"];
            public AgentStateRow NewAgentStateRow() => (AgentStateRow)NewRow();
            public void AddAgentStateRow(AgentStateRow row) => Rows.Add(row);
        }
        public partial class AgentStateRow : DataRow {
            private AgentStateDataTable table;
            internal AgentStateRow(DataRowBuilder rb) : base(rb) { this.table = (AgentStateDataTable)this.Table; }
            public int FKParsed { get => (int)this[this.table.FKParsedColumn]; set => this[this.table.FKParsedColumn] = value; }
            public System.Guid FKAgent { get => (System.Guid)this[this.table.FKAgentColumn]; set => this[this.table.FKAgentColumn] = value; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public string AgentID { get => this[this.table.AgentIDColumn] as string; set => this[this.table.AgentIDColumn] = value; }
            public bool IsLoggedIn { get => (bool)this[this.table.IsLoggedInColumn]; set => this[this.table.IsLoggedInColumn] = value; }
            public System.DateTime LoginStart { get => (System.DateTime)this[this.table.LoginStartColumn]; set => this[this.table.LoginStartColumn] = value; }
            public bool IsDND { get => (bool)this[this.table.IsDNDColumn]; set => this[this.table.IsDNDColumn] = value; }
            public System.DateTime DNDStart { get => (System.DateTime)this[this.table.DNDStartColumn]; set => this[this.table.DNDStartColumn] = value; }
            public bool IsMKB { get => (bool)this[this.table.IsMKBColumn]; set => this[this.table.IsMKBColumn] = value; }
            public System.DateTime MKBStart { get => (System.DateTime)this[this.table.MKBStartColumn]; set => this[this.table.MKBStartColumn] = value; }
            public string MKBCode { get => this[this.table.MKBCodeColumn] as string; set => this[this.table.MKBCodeColumn] = value; }
            public int OverridingLineState { get => (int)this[this.table.OverridingLineStateColumn]; set => this[this.table.OverridingLineStateColumn] = value; }
            public System.DateTime OverridingLineStart { get => (System.DateTime)this[this.table.OverridingLineStartColumn]; set => this[this.table.OverridingLineStartColumn] = value; }
        }
        public class AgentStateRowChangeEvent : EventArgs {
            public AgentStateRowChangeEvent(AgentStateRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public AgentStateRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class EmployeeStateDataTable : YourSite.DSYourSiteTable<EmployeeStateRow> {
            public EmployeeStateDataTable() : base("EmployeeState", "FKParsed", typeof(System.Int32), "FKEmployee", typeof(System.Guid), "EmployeeID", typeof(System.String), "FKAgent", typeof(System.Guid), "FKMediaServer", typeof(System.Guid), "AgentID", typeof(System.String), "IsLoggedIn", typeof(System.Boolean), "LoginStart", typeof(System.DateTime), "IsDND", typeof(System.Boolean), "DNDStart", typeof(System.DateTime), "IsMKB", typeof(System.Boolean), "MKBStart", typeof(System.DateTime), "MKBCode", typeof(System.String), "OverridingLineState", typeof(System.Int32), "OverridingLineStart", typeof(System.DateTime)) { }
            internal EmployeeStateDataTable(DataTable table) : base(table) { }
            public DataColumn FKParsedColumn => Columns["FKParsed"];
            public DataColumn FKEmployeeColumn => Columns["FKEmployee"];
            public DataColumn EmployeeIDColumn => Columns["EmployeeID"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn AgentIDColumn => Columns["AgentID"];
            public DataColumn IsLoggedInColumn => Columns["IsLoggedIn"];
            public DataColumn LoginStartColumn => Columns["LoginStart"];
            public DataColumn IsDNDColumn => Columns["IsDND"];
            public DataColumn DNDStartColumn => Columns["DNDStart"];
            public DataColumn IsMKBColumn => Columns["IsMKB"];
            public DataColumn MKBStartColumn => Columns["MKBStart"];
            public DataColumn MKBCodeColumn => Columns["MKBCode"];
            public DataColumn OverridingLineStateColumn => Columns["OverridingLineState"];
            public DataColumn OverridingLineStartColumn => Columns["OverridingLineStart"];
            public EmployeeStateRow NewEmployeeStateRow() => (EmployeeStateRow)NewRow();
            public void AddEmployeeStateRow(EmployeeStateRow row) => Rows.Add(row);
        }
        public partial class EmployeeStateRow : DataRow {
            private EmployeeStateDataTable table;
            internal EmployeeStateRow(DataRowBuilder rb) : base(rb) { this.table = (EmployeeStateDataTable)this.Table; }
            public int FKParsed { get => (int)this[this.table.FKParsedColumn]; set => this[this.table.FKParsedColumn] = value; }
            public System.Guid FKEmployee { get => (System.Guid)this[this.table.FKEmployeeColumn]; set => this[this.table.FKEmployeeColumn] = value; }
            public string EmployeeID { get => this[this.table.EmployeeIDColumn] as string; set => this[this.table.EmployeeIDColumn] = value; }
            public System.Guid FKAgent { get => (System.Guid)this[this.table.FKAgentColumn]; set => this[this.table.FKAgentColumn] = value; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public string AgentID { get => this[this.table.AgentIDColumn] as string; set => this[this.table.AgentIDColumn] = value; }
            public bool IsLoggedIn { get => (bool)this[this.table.IsLoggedInColumn]; set => this[this.table.IsLoggedInColumn] = value; }
            public System.DateTime LoginStart { get => (System.DateTime)this[this.table.LoginStartColumn]; set => this[this.table.LoginStartColumn] = value; }
            public bool IsDND { get => (bool)this[this.table.IsDNDColumn]; set => this[this.table.IsDNDColumn] = value; }
            public System.DateTime DNDStart { get => (System.DateTime)this[this.table.DNDStartColumn]; set => this[this.table.DNDStartColumn] = value; }
            public bool IsMKB { get => (bool)this[this.table.IsMKBColumn]; set => this[this.table.IsMKBColumn] = value; }
            public System.DateTime MKBStart { get => (System.DateTime)this[this.table.MKBStartColumn]; set => this[this.table.MKBStartColumn] = value; }
            public string MKBCode { get => this[this.table.MKBCodeColumn] as string; set => this[this.table.MKBCodeColumn] = value; }
            public int OverridingLineState { get => (int)this[this.table.OverridingLineStateColumn]; set => this[this.table.OverridingLineStateColumn] = value; }
            public System.DateTime OverridingLineStart { get => (System.DateTime)this[this.table.OverridingLineStartColumn]; set => this[this.table.OverridingLineStartColumn] = value; }
        }
        public class EmployeeStateRowChangeEvent : EventArgs {
            public EmployeeStateRowChangeEvent(EmployeeStateRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public EmployeeStateRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class QueueSyncDeviceTypeLookupDataTable : YourSite.DSYourSiteTable<QueueSyncDeviceTypeLookupRow> {
            public QueueSyncDeviceTypeLookupDataTable() : base("QueueSyncDeviceTypeLookup", "PKey", typeof(System.Int32), "Desc", typeof(System.String)) { }
            internal QueueSyncDeviceTypeLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescColumn => Columns["Desc"];
            public QueueSyncDeviceTypeLookupRow NewQueueSyncDeviceTypeLookupRow() => (QueueSyncDeviceTypeLookupRow)NewRow();
            public void AddQueueSyncDeviceTypeLookupRow(QueueSyncDeviceTypeLookupRow row) => Rows.Add(row);
        }
        public partial class QueueSyncDeviceTypeLookupRow : DataRow {
            private QueueSyncDeviceTypeLookupDataTable table;
            internal QueueSyncDeviceTypeLookupRow(DataRowBuilder rb) : base(rb) { this.table = (QueueSyncDeviceTypeLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Desc { get => this[this.table.DescColumn] as string; set => this[this.table.DescColumn] = value; }
        }
        public partial class SMDRAnalyzedCallTypeLookupDataTable : YourSite.DSYourSiteTable<SMDRAnalyzedCallTypeLookupRow> {
            public SMDRAnalyzedCallTypeLookupDataTable() : base("SMDRAnalyzedCallTypeLookup", "PKey", typeof(System.Int32), "Description", typeof(System.String)) { }
            internal SMDRAnalyzedCallTypeLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public SMDRAnalyzedCallTypeLookupRow NewSMDRAnalyzedCallTypeLookupRow() => (SMDRAnalyzedCallTypeLookupRow)NewRow();
            public void AddSMDRAnalyzedCallTypeLookupRow(SMDRAnalyzedCallTypeLookupRow row) => Rows.Add(row);
        }
        public partial class SMDRAnalyzedCallTypeLookupRow : DataRow {
            private SMDRAnalyzedCallTypeLookupDataTable table;
            internal SMDRAnalyzedCallTypeLookupRow(DataRowBuilder rb) : base(rb) { this.table = (SMDRAnalyzedCallTypeLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Description { get => this[this.table.DescriptionColumn] as string; set => this[this.table.DescriptionColumn] = value; }
        }
        public partial class SMDRAnalyzedElementDataTable : YourSite.DSYourSiteTable<SMDRAnalyzedElementRow> {
            public SMDRAnalyzedElementDataTable() : base("SMDRAnalyzedElement", "FKAnalyzed", typeof(System.String), "Device_Type", typeof(System.Int32), "Device_Key", typeof(System.Guid)) { }
            internal SMDRAnalyzedElementDataTable(DataTable table) : base(table) { }
            public DataColumn FKAnalyzedColumn => Columns["FKAnalyzed"];
            public DataColumn Device_TypeColumn => Columns["Device_Type"];
            public DataColumn Device_KeyColumn => Columns["Device_Key"];
            public SMDRAnalyzedElementRow NewSMDRAnalyzedElementRow() => (SMDRAnalyzedElementRow)NewRow();
            public void AddSMDRAnalyzedElementRow(SMDRAnalyzedElementRow row) => Rows.Add(row);
        }
        public partial class SMDRAnalyzedElementRow : DataRow {
            private SMDRAnalyzedElementDataTable table;
            internal SMDRAnalyzedElementRow(DataRowBuilder rb) : base(rb) { this.table = (SMDRAnalyzedElementDataTable)this.Table; }
            public string FKAnalyzed { get => this[this.table.FKAnalyzedColumn] as string; set => this[this.table.FKAnalyzedColumn] = value; }
            public int Device_Type { get => (int)this[this.table.Device_TypeColumn]; set => this[this.table.Device_TypeColumn] = value; }
            public System.Guid Device_Key { get => (System.Guid)this[this.table.Device_KeyColumn]; set => this[this.table.Device_KeyColumn] = value; }
        }
        public class SMDRAnalyzedElementRowChangeEvent : EventArgs {
            public SMDRAnalyzedElementRowChangeEvent(SMDRAnalyzedElementRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SMDRAnalyzedElementRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class SMDRNonParsedDataTable : YourSite.DSYourSiteTable<SMDRNonParsedRow> {
            public SMDRNonParsedDataTable() : base("SMDRNonParsed", "FKMediaServer", typeof(System.Guid), "Record", typeof(System.String)) { }
            internal SMDRNonParsedDataTable(DataTable table) : base(table) { }
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn RecordColumn => Columns["Record"];
            public SMDRNonParsedRow NewSMDRNonParsedRow() => (SMDRNonParsedRow)NewRow();
            public void AddSMDRNonParsedRow(SMDRNonParsedRow row) => Rows.Add(row);
        }
        public partial class SMDRNonParsedRow : DataRow {
            private SMDRNonParsedDataTable table;
            internal SMDRNonParsedRow(DataRowBuilder rb) : base(rb) { this.table = (SMDRNonParsedDataTable)this.Table; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
        }
        public class SMDRNonParsedRowChangeEvent : EventArgs {
            public SMDRNonParsedRowChangeEvent(SMDRNonParsedRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SMDRNonParsedRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class SMDRParsedReturnCodeLookupDataTable : YourSite.DSYourSiteTable<SMDRParsedReturnCodeLookupRow> {
            public SMDRParsedReturnCodeLookupDataTable() : base("SMDRParsedReturnCodeLookup", "PKey", typeof(System.Int32), "Description", typeof(System.String)) { }
            internal SMDRParsedReturnCodeLookupDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public SMDRParsedReturnCodeLookupRow NewSMDRParsedReturnCodeLookupRow() => (SMDRParsedReturnCodeLookupRow)NewRow();
            public void AddSMDRParsedReturnCodeLookupRow(SMDRParsedReturnCodeLookupRow row) => Rows.Add(row);
        }
        public partial class SMDRParsedReturnCodeLookupRow : DataRow {
            private SMDRParsedReturnCodeLookupDataTable table;
            internal SMDRParsedReturnCodeLookupRow(DataRowBuilder rb) : base(rb) { this.table = (SMDRParsedReturnCodeLookupDataTable)this.Table; }
            public int PKey { get => (int)this[this.table.PKeyColumn]; set => this[this.table.PKeyColumn] = value; }
            public string Description { get => this[this.table.DescriptionColumn] as string; set => this[this.table.DescriptionColumn] = value; }
        }
        public class SMDRParsedReturnCodeLookupRowChangeEvent : EventArgs {
            public SMDRParsedReturnCodeLookupRowChangeEvent(SMDRParsedReturnCodeLookupRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SMDRParsedReturnCodeLookupRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class SMDRParsedDataTable : YourSite.DSYourSiteTable<SMDRParsedRow> {
            public SMDRParsedDataTable() : base("SMDRParsed", "PKey", typeof(System.String), "FKMediaServer", typeof(System.Guid), "DateDay", typeof(System.DateTime), "DateTime", typeof(System.DateTime), "FKParsedRC", typeof(System.Int32), "FKAnalyzedRC", typeof(System.Int32), "FKCallType", typeof(System.Int32), "Time_To_Ans", typeof(System.Int32), "Total_Duration_Secs", typeof(System.Int32), "ANI", typeof(System.String), "Account_Code", typeof(System.String), "Assoc_Call_ID", typeof(System.String), "Attendant_Flag", typeof(System.String), "Call_Completion_Flag", typeof(System.String), "Call_ID", typeof(System.String), "Call_ID_Seq", typeof(System.String), "Called_External_Hot_Desk_User", typeof(System.String), "Called_Party", typeof(System.String), "Calling_External_Hot_Desk_User", typeof(System.String), "Calling_Party", typeof(System.String), "DNIS", typeof(System.String), "Digits_Dialed", typeof(System.String), "Long_Call_Flag", typeof(System.String), "Priority_Level", typeof(System.String), "Record", typeof(System.String), "Route_Optimization_Flag", typeof(System.String), "Speed_Call_Forward", typeof(System.String), "System_ID", typeof(System.String), "Third_Party", typeof(System.String), "Trans_Conf", typeof(System.String)) { }
            internal SMDRParsedDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn FKMediaServerColumn => Columns["FKMediaServer"];
            public DataColumn DateDayColumn => Columns["DateDay"];
            public DataColumn DateTimeColumn => Columns["DateTime"];
            public DataColumn FKParsedRCColumn => Columns["FKParsedRC"];
            public DataColumn FKAnalyzedRCColumn => Columns["FKAnalyzedRC"];
            public DataColumn FKCallTypeColumn => Columns["FKCallType"];
            public DataColumn Time_To_AnsColumn => Columns["Time_To_Ans"];
            public DataColumn Total_Duration_SecsColumn => Columns["Total_Duration_Secs"];
            public DataColumn ANIColumn => Columns["ANI"];
            public DataColumn Account_CodeColumn => Columns["Account_Code"];
            public DataColumn Assoc_Call_IDColumn => Columns["Assoc_Call_ID"];
            public DataColumn Attendant_FlagColumn => Columns["Attendant_Flag"];
            public DataColumn Call_Completion_FlagColumn => Columns["Call_Completion_Flag"];
            public DataColumn Call_IDColumn => Columns["Call_ID"];
            public DataColumn Call_ID_SeqColumn => Columns["Call_ID_Seq"];
            public DataColumn Called_External_Hot_Desk_UserColumn => Columns["Called_External_Hot_Desk_User"];
            public DataColumn Called_PartyColumn => Columns["Called_Party"];
            public DataColumn Calling_External_Hot_Desk_UserColumn => Columns["Calling_External_Hot_Desk_User"];
            public DataColumn Calling_PartyColumn => Columns["Calling_Party"];
            public DataColumn DNISColumn => Columns["DNIS"];
            public DataColumn Digits_DialedColumn => Columns["Digits_Dialed"];
            public DataColumn Long_Call_FlagColumn => Columns["Long_Call_Flag"];
            public DataColumn Priority_LevelColumn => Columns["Priority_Level"];
            public DataColumn RecordColumn => Columns["Record"];
            public DataColumn Route_Optimization_FlagColumn => Columns["Route_Optimization_Flag"];
            public DataColumn Speed_Call_ForwardColumn => Columns["Speed_Call_Forward"];
            public DataColumn System_IDColumn => Columns["System_ID"];
            public DataColumn Third_PartyColumn => Columns["Third_Party"];
            public DataColumn Trans_ConfColumn => Columns["Trans_Conf"];
            public SMDRParsedRow NewSMDRParsedRow() => (SMDRParsedRow)NewRow();
            public void AddSMDRParsedRow(SMDRParsedRow row) => Rows.Add(row);
            public SMDRParsedRow FindByPKey(string PKey) => (SMDRParsedRow)Rows.Find(PKey);
        }
        public partial class SMDRParsedRow : DataRow {
            private SMDRParsedDataTable table;
            internal SMDRParsedRow(DataRowBuilder rb) : base(rb) { this.table = (SMDRParsedDataTable)this.Table; }
            public string PKey { get => this[this.table.PKeyColumn] as string; set => this[this.table.PKeyColumn] = value; }
            public System.Guid FKMediaServer { get => (System.Guid)this[this.table.FKMediaServerColumn]; set => this[this.table.FKMediaServerColumn] = value; }
            public System.DateTime DateDay { get => (System.DateTime)this[this.table.DateDayColumn]; set => this[this.table.DateDayColumn] = value; }
            public System.DateTime DateTime { get => (System.DateTime)this[this.table.DateTimeColumn]; set => this[this.table.DateTimeColumn] = value; }
            public int FKParsedRC { get => (int)this[this.table.FKParsedRCColumn]; set => this[this.table.FKParsedRCColumn] = value; }
            public int FKAnalyzedRC { get => (int)this[this.table.FKAnalyzedRCColumn]; set => this[this.table.FKAnalyzedRCColumn] = value; }
            public int FKCallType { get => (int)this[this.table.FKCallTypeColumn]; set => this[this.table.FKCallTypeColumn] = value; }
            public int Time_To_Ans { get => (int)this[this.table.Time_To_AnsColumn]; set => this[this.table.Time_To_AnsColumn] = value; }
            public int Total_Duration_Secs { get => (int)this[this.table.Total_Duration_SecsColumn]; set => this[this.table.Total_Duration_SecsColumn] = value; }
            public string ANI { get => this[this.table.ANIColumn] as string; set => this[this.table.ANIColumn] = value; }
            public string Account_Code { get => this[this.table.Account_CodeColumn] as string; set => this[this.table.Account_CodeColumn] = value; }
            public string Assoc_Call_ID { get => this[this.table.Assoc_Call_IDColumn] as string; set => this[this.table.Assoc_Call_IDColumn] = value; }
            public string Attendant_Flag { get => this[this.table.Attendant_FlagColumn] as string; set => this[this.table.Attendant_FlagColumn] = value; }
            public string Call_Completion_Flag { get => this[this.table.Call_Completion_FlagColumn] as string; set => this[this.table.Call_Completion_FlagColumn] = value; }
            public string Call_ID { get => this[this.table.Call_IDColumn] as string; set => this[this.table.Call_IDColumn] = value; }
            public string Call_ID_Seq { get => this[this.table.Call_ID_SeqColumn] as string; set => this[this.table.Call_ID_SeqColumn] = value; }
            public string Called_External_Hot_Desk_User { get => this[this.table.Called_External_Hot_Desk_UserColumn] as string; set => this[this.table.Called_External_Hot_Desk_UserColumn] = value; }
            public string Called_Party { get => this[this.table.Called_PartyColumn] as string; set => this[this.table.Called_PartyColumn] = value; }
            public string Calling_External_Hot_Desk_User { get => this[this.table.Calling_External_Hot_Desk_UserColumn] as string; set => this[this.table.Calling_External_Hot_Desk_UserColumn] = value; }
            public string Calling_Party { get => this[this.table.Calling_PartyColumn] as string; set => this[this.table.Calling_PartyColumn] = value; }
            public string DNIS { get => this[this.table.DNISColumn] as string; set => this[this.table.DNISColumn] = value; }
            public string Digits_Dialed { get => this[this.table.Digits_DialedColumn] as string; set => this[this.table.Digits_DialedColumn] = value; }
            public string Long_Call_Flag { get => this[this.table.Long_Call_FlagColumn] as string; set => this[this.table.Long_Call_FlagColumn] = value; }
            public string Priority_Level { get => this[this.table.Priority_LevelColumn] as string; set => this[this.table.Priority_LevelColumn] = value; }
            public string Record { get => this[this.table.RecordColumn] as string; set => this[this.table.RecordColumn] = value; }
            public string Route_Optimization_Flag { get => this[this.table.Route_Optimization_FlagColumn] as string; set => this[this.table.Route_Optimization_FlagColumn] = value; }
            public string Speed_Call_Forward { get => this[this.table.Speed_Call_ForwardColumn] as string; set => this[this.table.Speed_Call_ForwardColumn] = value; }
            public string System_ID { get => this[this.table.System_IDColumn] as string; set => this[this.table.System_IDColumn] = value; }
            public string Third_Party { get => this[this.table.Third_PartyColumn] as string; set => this[this.table.Third_PartyColumn] = value; }
            public string Trans_Conf { get => this[this.table.Trans_ConfColumn] as string; set => this[this.table.Trans_ConfColumn] = value; }
        }
        public class SMDRParsedRowChangeEvent : EventArgs {
            public SMDRParsedRowChangeEvent(SMDRParsedRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SMDRParsedRow Row { get; private set; }
            public DataRowAction Action { get; private set; }
        }
        public partial class VoiceAgentByPeriodDataTable : YourSite.DSYourSiteTable<VoiceAgentByPeriodRow> {
            public VoiceAgentByPeriodDataTable() : base("VoiceAgentByPeriod", "FKParsed", typeof(System.String), "FKAgent", typeof(System.Guid), "AgentID", typeof(System.String), "Extension", typeof(System.String), "FKDayOfWeek", typeof(System.Int32), "FKTimeInterval", typeof(System.Int32), "MidnightStartDate", typeof(System.DateTime), "ACDCount", typeof(System.Int32), "ACDDuration", typeof(System.Int32), "ACDTTAns", typeof(System.Int32), "AbandonCount", typeof(System.Int32), "AccountCodes", typeof(System.Int32), "Conference", typeof(System.Int32), "ExternalACDCount", typeof(System.Int32), "ExternalACDDuration", typeof(System.Int32), "ExternalNonACDCount", typeof(System.Int32), "ExternalNonACDDuration", typeof(System.Int32), "ExternalOutCount", typeof(System.Int32), "ExternalOutDuration", typeof(System.Int32), "InternalACDCount", typeof(System.Int32), "InternalACDDuration", typeof(System.Int32), "InternalNonACDCount", typeof(System.Int32), "InternalNonACDDuration", typeof(System.Int32), "InternalOutCount", typeof(System.Int32), "InternalOutDuration", typeof(System.Int32), "NonACDCount", typeof(System.Int32), "NonACDDuration", typeof(System.Int32), "NonACDTTAns", typeof(System.Int32), "OutAccountCodes", typeof(System.Int32), "OutCount", typeof(System.Int32), "OutDuration", typeof(System.Int32), "RequeueCount", typeof(System.Int32), "ShortACD", typeof(System.Int32), "ShortNonACD", typeof(System.Int32), "ShortOut", typeof(System.Int32), "TTAbandon", typeof(System.Int32), "TransferIn", typeof(System.Int32), "TransferOut", typeof(System.Int32)) { }
            internal VoiceAgentByPeriodDataTable(DataTable table) : base(table) { }
            public DataColumn FKParsedColumn => Columns["FKParsed"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn AgentIDColumn => Columns["AgentID"];
            public DataColumn ExtensionColumn => Columns["Extension"];
            public DataColumn FKDayOfWeekColumn => Columns["FKDayOfWeek"];
            public DataColumn FKTimeIntervalColumn => Columns["FKTimeInterval"];
            public DataColumn MidnightStartDateColumn => Columns["MidnightStartDate"];
            public DataColumn ACDCountColumn => Columns["ACDCount"];
            public DataColumn ACDDurationColumn => Columns["ACDDuration"];
            public DataColumn ACDTTAnsColumn => Columns["ACDTTAns"];
            public DataColumn AbandonCountColumn => Columns["AbandonCount"];
            public DataColumn AccountCodesColumn => Columns["AccountCodes"];
            public DataColumn ConferenceColumn => Columns["Conference"];
            public DataColumn ExternalACDCountColumn => Columns["ExternalACDCount"];
            public DataColumn ExternalACDDurationColumn => Columns["ExternalACDDuration"];
            public DataColumn ExternalNonACDCountColumn => Columns["ExternalNonACDCount"];
            public DataColumn ExternalNonACDDurationColumn => Columns["ExternalNonACDDuration"];
            public DataColumn ExternalOutCountColumn => Columns["ExternalOutCount"];
            public DataColumn ExternalOutDurationColumn => Columns["ExternalOutDuration"];
            public DataColumn InternalACDCountColumn => Columns["InternalACDCount"];
            public DataColumn InternalACDDurationColumn => Columns["InternalACDDuration"];
            public DataColumn InternalNonACDCountColumn => Columns["InternalNonACDCount"];
            public DataColumn InternalNonACDDurationColumn => Columns["InternalNonACDDuration"];
            public DataColumn InternalOutCountColumn => Columns["InternalOutCount"];
            public DataColumn InternalOutDurationColumn => Columns["InternalOutDuration"];
            public DataColumn NonACDCountColumn => Columns["NonACDCount"];
            public DataColumn NonACDDurationColumn => Columns["NonACDDuration"];
            public DataColumn NonACDTTAnsColumn => Columns["NonACDTTAns"];
            public DataColumn OutAccountCodesColumn => Columns["OutAccountCodes"];
            public DataColumn OutCountColumn => Columns["OutCount"];
            public DataColumn OutDurationColumn => Columns["OutDuration"];
            public DataColumn RequeueCountColumn => Columns["RequeueCount"];
            public DataColumn ShortACDColumn => Columns["ShortACD"];
            public DataColumn ShortNonACDColumn => Columns["ShortNonACD"];
            public DataColumn ShortOutColumn => Columns["ShortOut"];
            public DataColumn TTAbandonColumn => Columns["TTAbandon"];
            public DataColumn TransferInColumn => Columns["TransferIn"];
            public DataColumn TransferOutColumn => Columns["TransferOut"];
            public VoiceAgentByPeriodRow NewVoiceAgentByPeriodRow() => (VoiceAgentByPeriodRow)NewRow();
            public void AddVoiceAgentByPeriodRow(VoiceAgentByPeriodRow row) => Rows.Add(row);
        }
        public partial class VoiceAgentByPeriodRow : DataRow {
            private VoiceAgentByPeriodDataTable table;
            internal VoiceAgentByPeriodRow(DataRowBuilder rb) : base(rb) { this.table = (VoiceAgentByPeriodDataTable)this.Table; }
            public string FKParsed { get => this[this.table.FKParsedColumn] as string; set => this[this.table.FKParsedColumn] = value; }
            public System.Guid FKAgent { get => (System.Guid)this[this.table.FKAgentColumn]; set => this[this.table.FKAgentColumn] = value; }
            public string AgentID { get => this[this.table.AgentIDColumn] as string; set => this[this.table.AgentIDColumn] = value; }
            public string Extension { get => this[this.table.ExtensionColumn] as string; set => this[this.table.ExtensionColumn] = value; }
            public int FKDayOfWeek { get => (int)this[this.table.FKDayOfWeekColumn]; set => this[this.table.FKDayOfWeekColumn] = value; }
            public int FKTimeInterval { get => (int)this[this.table.FKTimeIntervalColumn]; set => this[this.table.FKTimeIntervalColumn] = value; }
            public System.DateTime MidnightStartDate { get => (System.DateTime)this[this.table.MidnightStartDateColumn]; set => this[this.table.MidnightStartDateColumn] = value; }
            public int ACDCount { get => (int)this[this.table.ACDCountColumn]; set => this[this.table.ACDCountColumn] = value; }
            public int ACDDuration { get => (int)this[this.table.ACDDurationColumn]; set => this[this.table.ACDDurationColumn] = value; }
            public int ACDTTAns { get => (int)this[this.table.ACDTTAnsColumn]; set => this[this.table.ACDTTAnsColumn] = value; }
            public int AbandonCount { get => (int)this[this.table.AbandonCountColumn]; set => this[this.table.AbandonCountColumn] = value; }
            public int AccountCodes { get => (int)this[this.table.AccountCodesColumn]; set => this[this.table.AccountCodesColumn] = value; }
            public int Conference { get => (int)this[this.table.ConferenceColumn]; set => this[this.table.ConferenceColumn] = value; }
            public int ExternalACDCount { get => (int)this[this.table.ExternalACDCountColumn]; set => this[this.table.ExternalACDCountColumn] = value; }
            public int ExternalACDDuration { get => (int)this[this.table.ExternalACDDurationColumn]; set => this[this.table.ExternalACDDurationColumn] = value; }
            public int ExternalNonACDCount { get => (int)this[this.table.ExternalNonACDCountColumn]; set => this[this.table.ExternalNonACDCountColumn] = value; }
            public int ExternalNonACDDuration { get => (int)this[this.table.ExternalNonACDDurationColumn]; set => this[this.table.ExternalNonACDDurationColumn] = value; }
            public int ExternalOutCount { get => (int)this[this.table.ExternalOutCountColumn]; set => this[this.table.ExternalOutCountColumn] = value; }
            public int ExternalOutDuration { get => (int)this[this.table.ExternalOutDurationColumn]; set => this[this.table.ExternalOutDurationColumn] = value; }
            public int InternalACDCount { get => (int)this[this.table.InternalACDCountColumn]; set => this[this.table.InternalACDCountColumn] = value; }
            public int InternalACDDuration { get => (int)this[this.table.InternalACDDurationColumn]; set => this[this.table.InternalACDDurationColumn] = value; }
            public int InternalNonACDCount { get => (int)this[this.table.InternalNonACDCountColumn]; set => this[this.table.InternalNonACDCountColumn] = value; }
            public int InternalNonACDDuration { get => (int)this[this.table.InternalNonACDDurationColumn]; set => this[this.table.InternalNonACDDurationColumn] = value; }
            public int InternalOutCount { get => (int)this[this.table.InternalOutCountColumn]; set => this[this.table.InternalOutCountColumn] = value; }
            public int InternalOutDuration { get => (int)this[this.table.InternalOutDurationColumn]; set => this[this.table.InternalOutDurationColumn] = value; }
            public int NonACDCount { get => (int)this[this.table.NonACDCountColumn]; set => this[this.table.NonACDCountColumn] = value; }
            public int NonACDDuration { get => (int)this[this.table.NonACDDurationColumn]; set => this[this.table.NonACDDurationColumn] = value; }
            public int NonACDTTAns { get => (int)this[this.table.NonACDTTAnsColumn]; set => this[this.table.NonACDTTAnsColumn] = value; }
            public int OutAccountCodes { get => (int)this[this.table.OutAccountCodesColumn]; set => this[this.table.OutAccountCodesColumn] = value; }
            public int OutCount { get => (int)this[this.table.OutCountColumn]; set => this[this.table.OutCountColumn] = value; }
            public int OutDuration { get => (int)this[this.table.OutDurationColumn]; set => this[this.table.OutDurationColumn] = value; }
            public int RequeueCount { get => (int)this[this.table.RequeueCountColumn]; set => this[this.table.RequeueCountColumn] = value; }
            public int ShortACD { get => (int)this[this.table.ShortACDColumn]; set => this[this.table.ShortACDColumn] = value; }
            public int ShortNonACD { get => (int)this[this.table.ShortNonACDColumn]; set => this[this.table.ShortNonACDColumn] = value; }
            public int ShortOut { get => (int)this[this.table.ShortOutColumn]; set => this[this.table.ShortOutColumn] = value; }
            public int TTAbandon { get => (int)this[this.table.TTAbandonColumn]; set => this[this.table.TTAbandonColumn] = value; }
            public int TransferIn { get => (int)this[this.table.TransferInColumn]; set => this[this.table.TransferInColumn] = value; }
            public int TransferOut { get => (int)this[this.table.TransferOutColumn]; set => this[this.table.TransferOutColumn] = value; }
        }
        public ACDParsedReturnCodeLookupDataTable ACDParsedReturnCodeLookup { get; private set; }
        public ACDAnalyzedElementDataTable ACDAnalyzedElement { get; private set; }
        public ACDAnalyzedDataTable ACDAnalyzed { get; private set; }
        public ACDFunctionCodeLookupDataTable ACDFunctionCodeLookup { get; private set; }
        public ACDIdleModifierLookupDataTable ACDIdleModifierLookup { get; private set; }
        public ACDParsedAgentEventsDataTable ACDParsedAgentEvents { get; private set; }
        public ACDParsedDateEventsDataTable ACDParsedDateEvents { get; private set; }
        public ACDParsedMiTAIQueueSyncEventsDataTable ACDParsedMiTAIQueueSyncEvents { get; private set; }
        public ACDParsedNonACDFormatEventsDataTable ACDParsedNonACDFormatEvents { get; private set; }
        public ACDParsedQueueAgentGrpEventsDataTable ACDParsedQueueAgentGrpEvents { get; private set; }
        public AgentShiftDataTable AgentShift { get; private set; }
        public AgentStateDataTable AgentState { get; private set; }
        public EmployeeStateDataTable EmployeeState { get; private set; }
        public QueueSyncDeviceTypeLookupDataTable QueueSyncDeviceTypeLookup { get; private set; }
        public SMDRAnalyzedCallTypeLookupDataTable SMDRAnalyzedCallTypeLookup { get; private set; }
        public SMDRAnalyzedElementDataTable SMDRAnalyzedElement { get; private set; }
        public SMDRNonParsedDataTable SMDRNonParsed { get; private set; }
        public SMDRParsedReturnCodeLookupDataTable SMDRParsedReturnCodeLookup { get; private set; }
        public SMDRParsedDataTable SMDRParsed { get; private set; }
        public VoiceAgentByPeriodDataTable VoiceAgentByPeriod { get; private set; }
        public DSDataAnalysis() {
            this.DataSetName = "DSDataAnalysis";
            base.Tables.Add(this.ACDParsedReturnCodeLookup = new ACDParsedReturnCodeLookupDataTable());
            base.Tables.Add(this.ACDAnalyzedElement = new ACDAnalyzedElementDataTable());
            base.Tables.Add(this.ACDAnalyzed = new ACDAnalyzedDataTable());
            base.Tables.Add(this.ACDFunctionCodeLookup = new ACDFunctionCodeLookupDataTable());
            base.Tables.Add(this.ACDIdleModifierLookup = new ACDIdleModifierLookupDataTable());
            base.Tables.Add(this.ACDParsedAgentEvents = new ACDParsedAgentEventsDataTable());
            base.Tables.Add(this.ACDParsedDateEvents = new ACDParsedDateEventsDataTable());
            base.Tables.Add(this.ACDParsedMiTAIQueueSyncEvents = new ACDParsedMiTAIQueueSyncEventsDataTable());
            base.Tables.Add(this.ACDParsedNonACDFormatEvents = new ACDParsedNonACDFormatEventsDataTable());
            base.Tables.Add(this.ACDParsedQueueAgentGrpEvents = new ACDParsedQueueAgentGrpEventsDataTable());
            base.Tables.Add(this.AgentShift = new AgentShiftDataTable());
            base.Tables.Add(this.AgentState = new AgentStateDataTable());
            base.Tables.Add(this.EmployeeState = new EmployeeStateDataTable());
            base.Tables.Add(this.QueueSyncDeviceTypeLookup = new QueueSyncDeviceTypeLookupDataTable());
            base.Tables.Add(this.SMDRAnalyzedCallTypeLookup = new SMDRAnalyzedCallTypeLookupDataTable());
            base.Tables.Add(this.SMDRAnalyzedElement = new SMDRAnalyzedElementDataTable());
            base.Tables.Add(this.SMDRNonParsed = new SMDRNonParsedDataTable());
            base.Tables.Add(this.SMDRParsedReturnCodeLookup = new SMDRParsedReturnCodeLookupDataTable());
            base.Tables.Add(this.SMDRParsed = new SMDRParsedDataTable());
            base.Tables.Add(this.VoiceAgentByPeriod = new VoiceAgentByPeriodDataTable());
        }
    }
}
