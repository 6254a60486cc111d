// The typed tables, rows and row events of DSVersion4 that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Upgrade {
    using System;
    using System.Data;

    public partial class DSVersion4 {
        public partial class tblData_QueueSpectrumByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_QueueSpectrumByPeriodRow> {
            public tblData_QueueSpectrumByPeriodDataTable() : base("tblData_QueueSpectrumByPeriod", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_QueueSpectrumByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_QueueSpectrumByPeriodRow NewtblData_QueueSpectrumByPeriodRow() => (tblData_QueueSpectrumByPeriodRow)NewRow();
            public void AddtblData_QueueSpectrumByPeriodRow(tblData_QueueSpectrumByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_QueueSpectrumByPeriodRow(tblData_QueueSpectrumByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_QueueSpectrumByPeriodRow : DataRow {
            private tblData_QueueSpectrumByPeriodDataTable tabletblData_QueueSpectrumByPeriod;
            internal tblData_QueueSpectrumByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_QueueSpectrumByPeriod = (tblData_QueueSpectrumByPeriodDataTable)this.Table; }
        }
        public partial class tblData_OutboundTraceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_OutboundTraceRow> {
            public tblData_OutboundTraceDataTable() : base("tblData_OutboundTrace", "FKAccountCode", typeof(System.Guid), "FKAgent", typeof(System.Guid), "FKExtension", typeof(System.Guid), "FKTrunk", typeof(System.Guid)) { }
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn FKTrunkColumn => Columns["FKTrunk"];
            internal tblData_OutboundTraceDataTable(DataTable table) : base(table) { }
            public tblData_OutboundTraceRow NewtblData_OutboundTraceRow() => (tblData_OutboundTraceRow)NewRow();
            public void AddtblData_OutboundTraceRow(tblData_OutboundTraceRow row) => Rows.Add(row);
            public void RemovetblData_OutboundTraceRow(tblData_OutboundTraceRow row) => Rows.Remove(row);
        }
        public partial class tblData_OutboundTraceRow : DataRow {
            private tblData_OutboundTraceDataTable tabletblData_OutboundTrace;
            internal tblData_OutboundTraceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_OutboundTrace = (tblData_OutboundTraceDataTable)this.Table; }
        }
        public partial class tblData_QueueAbandonByANIDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_QueueAbandonByANIRow> {
            public tblData_QueueAbandonByANIDataTable() : base("tblData_QueueAbandonByANI", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_QueueAbandonByANIDataTable(DataTable table) : base(table) { }
            public tblData_QueueAbandonByANIRow NewtblData_QueueAbandonByANIRow() => (tblData_QueueAbandonByANIRow)NewRow();
            public void AddtblData_QueueAbandonByANIRow(tblData_QueueAbandonByANIRow row) => Rows.Add(row);
            public void RemovetblData_QueueAbandonByANIRow(tblData_QueueAbandonByANIRow row) => Rows.Remove(row);
        }
        public partial class tblData_QueueAbandonByANIRow : DataRow {
            private tblData_QueueAbandonByANIDataTable tabletblData_QueueAbandonByANI;
            internal tblData_QueueAbandonByANIRow(DataRowBuilder rb) : base(rb) { this.tabletblData_QueueAbandonByANI = (tblData_QueueAbandonByANIDataTable)this.Table; }
        }
        public partial class tblData_QueuePerformanceByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_QueuePerformanceByPeriodRow> {
            public tblData_QueuePerformanceByPeriodDataTable() : base("tblData_QueuePerformanceByPeriod", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_QueuePerformanceByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_QueuePerformanceByPeriodRow NewtblData_QueuePerformanceByPeriodRow() => (tblData_QueuePerformanceByPeriodRow)NewRow();
            public void AddtblData_QueuePerformanceByPeriodRow(tblData_QueuePerformanceByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_QueuePerformanceByPeriodRow(tblData_QueuePerformanceByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_QueuePerformanceByPeriodRow : DataRow {
            private tblData_QueuePerformanceByPeriodDataTable tabletblData_QueuePerformanceByPeriod;
            internal tblData_QueuePerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_QueuePerformanceByPeriod = (tblData_QueuePerformanceByPeriodDataTable)this.Table; }
        }
        public partial class tblData_TrunkGroupBusyMinutesDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrunkGroupBusyMinutesRow> {
            public tblData_TrunkGroupBusyMinutesDataTable() : base("tblData_TrunkGroupBusyMinutes", "FKTrunkGroup", typeof(System.Guid)) { }
            public DataColumn FKTrunkGroupColumn => Columns["FKTrunkGroup"];
            internal tblData_TrunkGroupBusyMinutesDataTable(DataTable table) : base(table) { }
            public tblData_TrunkGroupBusyMinutesRow NewtblData_TrunkGroupBusyMinutesRow() => (tblData_TrunkGroupBusyMinutesRow)NewRow();
            public void AddtblData_TrunkGroupBusyMinutesRow(tblData_TrunkGroupBusyMinutesRow row) => Rows.Add(row);
            public void RemovetblData_TrunkGroupBusyMinutesRow(tblData_TrunkGroupBusyMinutesRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrunkGroupBusyMinutesRow : DataRow {
            private tblData_TrunkGroupBusyMinutesDataTable tabletblData_TrunkGroupBusyMinutes;
            internal tblData_TrunkGroupBusyMinutesRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrunkGroupBusyMinutes = (tblData_TrunkGroupBusyMinutesDataTable)this.Table; }
        }
        public partial class tblData_TrunkPerformanceByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrunkPerformanceByPeriodRow> {
            public tblData_TrunkPerformanceByPeriodDataTable() : base("tblData_TrunkPerformanceByPeriod", "FKTrunk", typeof(System.Guid)) { }
            public DataColumn FKTrunkColumn => Columns["FKTrunk"];
            internal tblData_TrunkPerformanceByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_TrunkPerformanceByPeriodRow NewtblData_TrunkPerformanceByPeriodRow() => (tblData_TrunkPerformanceByPeriodRow)NewRow();
            public void AddtblData_TrunkPerformanceByPeriodRow(tblData_TrunkPerformanceByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_TrunkPerformanceByPeriodRow(tblData_TrunkPerformanceByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrunkPerformanceByPeriodRow : DataRow {
            private tblData_TrunkPerformanceByPeriodDataTable tabletblData_TrunkPerformanceByPeriod;
            internal tblData_TrunkPerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrunkPerformanceByPeriod = (tblData_TrunkPerformanceByPeriodDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_AttendantDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_AttendantRow> {
            public tblData_TrafficAnalysis_AttendantDataTable() : base("tblData_TrafficAnalysis_Attendant") { }
            internal tblData_TrafficAnalysis_AttendantDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_AttendantRow NewtblData_TrafficAnalysis_AttendantRow() => (tblData_TrafficAnalysis_AttendantRow)NewRow();
            public void AddtblData_TrafficAnalysis_AttendantRow(tblData_TrafficAnalysis_AttendantRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_AttendantRow(tblData_TrafficAnalysis_AttendantRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_AttendantRow : DataRow {
            private tblData_TrafficAnalysis_AttendantDataTable tabletblData_TrafficAnalysis_Attendant;
            internal tblData_TrafficAnalysis_AttendantRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_Attendant = (tblData_TrafficAnalysis_AttendantDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_AttendantConsoleDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_AttendantConsoleRow> {
            public tblData_TrafficAnalysis_AttendantConsoleDataTable() : base("tblData_TrafficAnalysis_AttendantConsole") { }
            internal tblData_TrafficAnalysis_AttendantConsoleDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_AttendantConsoleRow NewtblData_TrafficAnalysis_AttendantConsoleRow() => (tblData_TrafficAnalysis_AttendantConsoleRow)NewRow();
            public void AddtblData_TrafficAnalysis_AttendantConsoleRow(tblData_TrafficAnalysis_AttendantConsoleRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_AttendantConsoleRow(tblData_TrafficAnalysis_AttendantConsoleRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_AttendantConsoleRow : DataRow {
            private tblData_TrafficAnalysis_AttendantConsoleDataTable tabletblData_TrafficAnalysis_AttendantConsole;
            internal tblData_TrafficAnalysis_AttendantConsoleRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_AttendantConsole = (tblData_TrafficAnalysis_AttendantConsoleDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_AttendantGroupDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_AttendantGroupRow> {
            public tblData_TrafficAnalysis_AttendantGroupDataTable() : base("tblData_TrafficAnalysis_AttendantGroup") { }
            internal tblData_TrafficAnalysis_AttendantGroupDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_AttendantGroupRow NewtblData_TrafficAnalysis_AttendantGroupRow() => (tblData_TrafficAnalysis_AttendantGroupRow)NewRow();
            public void AddtblData_TrafficAnalysis_AttendantGroupRow(tblData_TrafficAnalysis_AttendantGroupRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_AttendantGroupRow(tblData_TrafficAnalysis_AttendantGroupRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_AttendantGroupRow : DataRow {
            private tblData_TrafficAnalysis_AttendantGroupDataTable tabletblData_TrafficAnalysis_AttendantGroup;
            internal tblData_TrafficAnalysis_AttendantGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_AttendantGroup = (tblData_TrafficAnalysis_AttendantGroupDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_DTMFReceiverDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_DTMFReceiverRow> {
            public tblData_TrafficAnalysis_DTMFReceiverDataTable() : base("tblData_TrafficAnalysis_DTMFReceiver") { }
            internal tblData_TrafficAnalysis_DTMFReceiverDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_DTMFReceiverRow NewtblData_TrafficAnalysis_DTMFReceiverRow() => (tblData_TrafficAnalysis_DTMFReceiverRow)NewRow();
            public void AddtblData_TrafficAnalysis_DTMFReceiverRow(tblData_TrafficAnalysis_DTMFReceiverRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_DTMFReceiverRow(tblData_TrafficAnalysis_DTMFReceiverRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_DTMFReceiverRow : DataRow {
            private tblData_TrafficAnalysis_DTMFReceiverDataTable tabletblData_TrafficAnalysis_DTMFReceiver;
            internal tblData_TrafficAnalysis_DTMFReceiverRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_DTMFReceiver = (tblData_TrafficAnalysis_DTMFReceiverDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_RouteDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_RouteRow> {
            public tblData_TrafficAnalysis_RouteDataTable() : base("tblData_TrafficAnalysis_Route") { }
            internal tblData_TrafficAnalysis_RouteDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_RouteRow NewtblData_TrafficAnalysis_RouteRow() => (tblData_TrafficAnalysis_RouteRow)NewRow();
            public void AddtblData_TrafficAnalysis_RouteRow(tblData_TrafficAnalysis_RouteRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_RouteRow(tblData_TrafficAnalysis_RouteRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_RouteRow : DataRow {
            private tblData_TrafficAnalysis_RouteDataTable tabletblData_TrafficAnalysis_Route;
            internal tblData_TrafficAnalysis_RouteRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_Route = (tblData_TrafficAnalysis_RouteDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_RouteListDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_RouteListRow> {
            public tblData_TrafficAnalysis_RouteListDataTable() : base("tblData_TrafficAnalysis_RouteList") { }
            internal tblData_TrafficAnalysis_RouteListDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_RouteListRow NewtblData_TrafficAnalysis_RouteListRow() => (tblData_TrafficAnalysis_RouteListRow)NewRow();
            public void AddtblData_TrafficAnalysis_RouteListRow(tblData_TrafficAnalysis_RouteListRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_RouteListRow(tblData_TrafficAnalysis_RouteListRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_RouteListRow : DataRow {
            private tblData_TrafficAnalysis_RouteListDataTable tabletblData_TrafficAnalysis_RouteList;
            internal tblData_TrafficAnalysis_RouteListRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_RouteList = (tblData_TrafficAnalysis_RouteListDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_RoutePlanDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_RoutePlanRow> {
            public tblData_TrafficAnalysis_RoutePlanDataTable() : base("tblData_TrafficAnalysis_RoutePlan") { }
            internal tblData_TrafficAnalysis_RoutePlanDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_RoutePlanRow NewtblData_TrafficAnalysis_RoutePlanRow() => (tblData_TrafficAnalysis_RoutePlanRow)NewRow();
            public void AddtblData_TrafficAnalysis_RoutePlanRow(tblData_TrafficAnalysis_RoutePlanRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_RoutePlanRow(tblData_TrafficAnalysis_RoutePlanRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_RoutePlanRow : DataRow {
            private tblData_TrafficAnalysis_RoutePlanDataTable tabletblData_TrafficAnalysis_RoutePlan;
            internal tblData_TrafficAnalysis_RoutePlanRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_RoutePlan = (tblData_TrafficAnalysis_RoutePlanDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_TrunkDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_TrunkRow> {
            public tblData_TrafficAnalysis_TrunkDataTable() : base("tblData_TrafficAnalysis_Trunk", "Trunk", typeof(System.Guid)) { }
            public DataColumn TrunkColumn => Columns["Trunk"];
            internal tblData_TrafficAnalysis_TrunkDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_TrunkRow NewtblData_TrafficAnalysis_TrunkRow() => (tblData_TrafficAnalysis_TrunkRow)NewRow();
            public void AddtblData_TrafficAnalysis_TrunkRow(tblData_TrafficAnalysis_TrunkRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_TrunkRow(tblData_TrafficAnalysis_TrunkRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_TrunkRow : DataRow {
            private tblData_TrafficAnalysis_TrunkDataTable tabletblData_TrafficAnalysis_Trunk;
            internal tblData_TrafficAnalysis_TrunkRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_Trunk = (tblData_TrafficAnalysis_TrunkDataTable)this.Table; }
        }
        public partial class tblData_TrafficAnalysis_TrunkGroupDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_TrafficAnalysis_TrunkGroupRow> {
            public tblData_TrafficAnalysis_TrunkGroupDataTable() : base("tblData_TrafficAnalysis_TrunkGroup", "OutTrunkGroup", typeof(System.Guid)) { }
            public DataColumn OutTrunkGroupColumn => Columns["OutTrunkGroup"];
            internal tblData_TrafficAnalysis_TrunkGroupDataTable(DataTable table) : base(table) { }
            public tblData_TrafficAnalysis_TrunkGroupRow NewtblData_TrafficAnalysis_TrunkGroupRow() => (tblData_TrafficAnalysis_TrunkGroupRow)NewRow();
            public void AddtblData_TrafficAnalysis_TrunkGroupRow(tblData_TrafficAnalysis_TrunkGroupRow row) => Rows.Add(row);
            public void RemovetblData_TrafficAnalysis_TrunkGroupRow(tblData_TrafficAnalysis_TrunkGroupRow row) => Rows.Remove(row);
        }
        public partial class tblData_TrafficAnalysis_TrunkGroupRow : DataRow {
            private tblData_TrafficAnalysis_TrunkGroupDataTable tabletblData_TrafficAnalysis_TrunkGroup;
            internal tblData_TrafficAnalysis_TrunkGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblData_TrafficAnalysis_TrunkGroup = (tblData_TrafficAnalysis_TrunkGroupDataTable)this.Table; }
        }
        public partial class tblData_AgentPerformanceByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_AgentPerformanceByPeriodRow> {
            public tblData_AgentPerformanceByPeriodDataTable() : base("tblData_AgentPerformanceByPeriod") { }
            internal tblData_AgentPerformanceByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_AgentPerformanceByPeriodRow NewtblData_AgentPerformanceByPeriodRow() => (tblData_AgentPerformanceByPeriodRow)NewRow();
            public void AddtblData_AgentPerformanceByPeriodRow(tblData_AgentPerformanceByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_AgentPerformanceByPeriodRow(tblData_AgentPerformanceByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_AgentPerformanceByPeriodRow : DataRow {
            private tblData_AgentPerformanceByPeriodDataTable tabletblData_AgentPerformanceByPeriod;
            internal tblData_AgentPerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_AgentPerformanceByPeriod = (tblData_AgentPerformanceByPeriodDataTable)this.Table; }
        }
        public partial class tblData_AgentByAccountCodeDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_AgentByAccountCodeRow> {
            public tblData_AgentByAccountCodeDataTable() : base("tblData_AgentByAccountCode") { }
            internal tblData_AgentByAccountCodeDataTable(DataTable table) : base(table) { }
            public tblData_AgentByAccountCodeRow NewtblData_AgentByAccountCodeRow() => (tblData_AgentByAccountCodeRow)NewRow();
            public void AddtblData_AgentByAccountCodeRow(tblData_AgentByAccountCodeRow row) => Rows.Add(row);
            public void RemovetblData_AgentByAccountCodeRow(tblData_AgentByAccountCodeRow row) => Rows.Remove(row);
        }
        public partial class tblData_AgentByAccountCodeRow : DataRow {
            private tblData_AgentByAccountCodeDataTable tabletblData_AgentByAccountCode;
            internal tblData_AgentByAccountCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblData_AgentByAccountCode = (tblData_AgentByAccountCodeDataTable)this.Table; }
        }
        public partial class tblData_AgentByMakeBusyCodeDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_AgentByMakeBusyCodeRow> {
            public tblData_AgentByMakeBusyCodeDataTable() : base("tblData_AgentByMakeBusyCode") { }
            internal tblData_AgentByMakeBusyCodeDataTable(DataTable table) : base(table) { }
            public tblData_AgentByMakeBusyCodeRow NewtblData_AgentByMakeBusyCodeRow() => (tblData_AgentByMakeBusyCodeRow)NewRow();
            public void AddtblData_AgentByMakeBusyCodeRow(tblData_AgentByMakeBusyCodeRow row) => Rows.Add(row);
            public void RemovetblData_AgentByMakeBusyCodeRow(tblData_AgentByMakeBusyCodeRow row) => Rows.Remove(row);
        }
        public partial class tblData_AgentByMakeBusyCodeRow : DataRow {
            private tblData_AgentByMakeBusyCodeDataTable tabletblData_AgentByMakeBusyCode;
            internal tblData_AgentByMakeBusyCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblData_AgentByMakeBusyCode = (tblData_AgentByMakeBusyCodeDataTable)this.Table; }
        }
        public partial class tblData_CallCosting_TraceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_CallCosting_TraceRow> {
            public tblData_CallCosting_TraceDataTable() : base("tblData_CallCosting_Trace") { }
            internal tblData_CallCosting_TraceDataTable(DataTable table) : base(table) { }
            public tblData_CallCosting_TraceRow NewtblData_CallCosting_TraceRow() => (tblData_CallCosting_TraceRow)NewRow();
            public void AddtblData_CallCosting_TraceRow(tblData_CallCosting_TraceRow row) => Rows.Add(row);
            public void RemovetblData_CallCosting_TraceRow(tblData_CallCosting_TraceRow row) => Rows.Remove(row);
        }
        public partial class tblData_CallCosting_TraceRow : DataRow {
            private tblData_CallCosting_TraceDataTable tabletblData_CallCosting_Trace;
            internal tblData_CallCosting_TraceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_CallCosting_Trace = (tblData_CallCosting_TraceDataTable)this.Table; }
        }
        public partial class tblData_AgentTraceEventsDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_AgentTraceEventsRow> {
            public tblData_AgentTraceEventsDataTable() : base("tblData_AgentTraceEvents") { }
            internal tblData_AgentTraceEventsDataTable(DataTable table) : base(table) { }
            public tblData_AgentTraceEventsRow NewtblData_AgentTraceEventsRow() => (tblData_AgentTraceEventsRow)NewRow();
            public void AddtblData_AgentTraceEventsRow(tblData_AgentTraceEventsRow row) => Rows.Add(row);
            public void RemovetblData_AgentTraceEventsRow(tblData_AgentTraceEventsRow row) => Rows.Remove(row);
        }
        public partial class tblData_AgentTraceEventsRow : DataRow {
            private tblData_AgentTraceEventsDataTable tabletblData_AgentTraceEvents;
            internal tblData_AgentTraceEventsRow(DataRowBuilder rb) : base(rb) { this.tabletblData_AgentTraceEvents = (tblData_AgentTraceEventsDataTable)this.Table; }
        }
        public partial class tblData_CallCosting_CostingByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_CallCosting_CostingByPeriodRow> {
            public tblData_CallCosting_CostingByPeriodDataTable() : base("tblData_CallCosting_CostingByPeriod") { }
            internal tblData_CallCosting_CostingByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_CallCosting_CostingByPeriodRow NewtblData_CallCosting_CostingByPeriodRow() => (tblData_CallCosting_CostingByPeriodRow)NewRow();
            public void AddtblData_CallCosting_CostingByPeriodRow(tblData_CallCosting_CostingByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_CallCosting_CostingByPeriodRow(tblData_CallCosting_CostingByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_CallCosting_CostingByPeriodRow : DataRow {
            private tblData_CallCosting_CostingByPeriodDataTable tabletblData_CallCosting_CostingByPeriod;
            internal tblData_CallCosting_CostingByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_CallCosting_CostingByPeriod = (tblData_CallCosting_CostingByPeriodDataTable)this.Table; }
        }
        public partial class tblData_Chat_AgentLogInIntervalDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Chat_AgentLogInIntervalRow> {
            public tblData_Chat_AgentLogInIntervalDataTable() : base("tblData_Chat_AgentLogInInterval") { }
            internal tblData_Chat_AgentLogInIntervalDataTable(DataTable table) : base(table) { }
            public tblData_Chat_AgentLogInIntervalRow NewtblData_Chat_AgentLogInIntervalRow() => (tblData_Chat_AgentLogInIntervalRow)NewRow();
            public void AddtblData_Chat_AgentLogInIntervalRow(tblData_Chat_AgentLogInIntervalRow row) => Rows.Add(row);
            public void RemovetblData_Chat_AgentLogInIntervalRow(tblData_Chat_AgentLogInIntervalRow row) => Rows.Remove(row);
        }
        public partial class tblData_Chat_AgentLogInIntervalRow : DataRow {
            private tblData_Chat_AgentLogInIntervalDataTable tabletblData_Chat_AgentLogInInterval;
            internal tblData_Chat_AgentLogInIntervalRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Chat_AgentLogInInterval = (tblData_Chat_AgentLogInIntervalDataTable)this.Table; }
        }
        public partial class tblData_Chat_AgentLogInShiftsDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Chat_AgentLogInShiftsRow> {
            public tblData_Chat_AgentLogInShiftsDataTable() : base("tblData_Chat_AgentLogInShifts") { }
            internal tblData_Chat_AgentLogInShiftsDataTable(DataTable table) : base(table) { }
            public tblData_Chat_AgentLogInShiftsRow NewtblData_Chat_AgentLogInShiftsRow() => (tblData_Chat_AgentLogInShiftsRow)NewRow();
            public void AddtblData_Chat_AgentLogInShiftsRow(tblData_Chat_AgentLogInShiftsRow row) => Rows.Add(row);
            public void RemovetblData_Chat_AgentLogInShiftsRow(tblData_Chat_AgentLogInShiftsRow row) => Rows.Remove(row);
        }
        public partial class tblData_Chat_AgentLogInShiftsRow : DataRow {
            private tblData_Chat_AgentLogInShiftsDataTable tabletblData_Chat_AgentLogInShifts;
            internal tblData_Chat_AgentLogInShiftsRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Chat_AgentLogInShifts = (tblData_Chat_AgentLogInShiftsDataTable)this.Table; }
        }
        public partial class tblData_Chat_QueueIntervalPerformanceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Chat_QueueIntervalPerformanceRow> {
            public tblData_Chat_QueueIntervalPerformanceDataTable() : base("tblData_Chat_QueueIntervalPerformance") { }
            internal tblData_Chat_QueueIntervalPerformanceDataTable(DataTable table) : base(table) { }
            public tblData_Chat_QueueIntervalPerformanceRow NewtblData_Chat_QueueIntervalPerformanceRow() => (tblData_Chat_QueueIntervalPerformanceRow)NewRow();
            public void AddtblData_Chat_QueueIntervalPerformanceRow(tblData_Chat_QueueIntervalPerformanceRow row) => Rows.Add(row);
            public void RemovetblData_Chat_QueueIntervalPerformanceRow(tblData_Chat_QueueIntervalPerformanceRow row) => Rows.Remove(row);
        }
        public partial class tblData_Chat_QueueIntervalPerformanceRow : DataRow {
            private tblData_Chat_QueueIntervalPerformanceDataTable tabletblData_Chat_QueueIntervalPerformance;
            internal tblData_Chat_QueueIntervalPerformanceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Chat_QueueIntervalPerformance = (tblData_Chat_QueueIntervalPerformanceDataTable)this.Table; }
        }
        public partial class tblData_DeviceByDeviceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_DeviceByDeviceRow> {
            public tblData_DeviceByDeviceDataTable() : base("tblData_DeviceByDevice") { }
            internal tblData_DeviceByDeviceDataTable(DataTable table) : base(table) { }
            public tblData_DeviceByDeviceRow NewtblData_DeviceByDeviceRow() => (tblData_DeviceByDeviceRow)NewRow();
            public void AddtblData_DeviceByDeviceRow(tblData_DeviceByDeviceRow row) => Rows.Add(row);
            public void RemovetblData_DeviceByDeviceRow(tblData_DeviceByDeviceRow row) => Rows.Remove(row);
        }
        public partial class tblData_DeviceByDeviceRow : DataRow {
            private tblData_DeviceByDeviceDataTable tabletblData_DeviceByDevice;
            internal tblData_DeviceByDeviceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_DeviceByDevice = (tblData_DeviceByDeviceDataTable)this.Table; }
        }
        public partial class tblData_DeviceByDNISDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_DeviceByDNISRow> {
            public tblData_DeviceByDNISDataTable() : base("tblData_DeviceByDNIS", "FKDevice", typeof(System.Guid), "FKDeviceType", typeof(int)) { }
            public DataColumn FKDeviceColumn => Columns["FKDevice"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            internal tblData_DeviceByDNISDataTable(DataTable table) : base(table) { }
            public tblData_DeviceByDNISRow NewtblData_DeviceByDNISRow() => (tblData_DeviceByDNISRow)NewRow();
            public void AddtblData_DeviceByDNISRow(tblData_DeviceByDNISRow row) => Rows.Add(row);
            public void RemovetblData_DeviceByDNISRow(tblData_DeviceByDNISRow row) => Rows.Remove(row);
        }
        public partial class tblData_DeviceByDNISRow : DataRow {
            private tblData_DeviceByDNISDataTable tabletblData_DeviceByDNIS;
            internal tblData_DeviceByDNISRow(DataRowBuilder rb) : base(rb) { this.tabletblData_DeviceByDNIS = (tblData_DeviceByDNISDataTable)this.Table; }
        }
        public partial class tblData_DeviceByQueueDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_DeviceByQueueRow> {
            public tblData_DeviceByQueueDataTable() : base("tblData_DeviceByQueue", "FKDevice", typeof(System.Guid), "FKDeviceType", typeof(int), "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKDeviceColumn => Columns["FKDevice"];
            public DataColumn FKDeviceTypeColumn => Columns["FKDeviceType"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_DeviceByQueueDataTable(DataTable table) : base(table) { }
            public tblData_DeviceByQueueRow NewtblData_DeviceByQueueRow() => (tblData_DeviceByQueueRow)NewRow();
            public void AddtblData_DeviceByQueueRow(tblData_DeviceByQueueRow row) => Rows.Add(row);
            public void RemovetblData_DeviceByQueueRow(tblData_DeviceByQueueRow row) => Rows.Remove(row);
        }
        public partial class tblData_DeviceByQueueRow : DataRow {
            private tblData_DeviceByQueueDataTable tabletblData_DeviceByQueue;
            internal tblData_DeviceByQueueRow(DataRowBuilder rb) : base(rb) { this.tabletblData_DeviceByQueue = (tblData_DeviceByQueueDataTable)this.Table; }
        }
        public partial class tblData_DNISByCallDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_DNISByCallRow> {
            public tblData_DNISByCallDataTable() : base("tblData_DNISByCall", "FKANI", typeof(System.Guid), "FKDNIS", typeof(System.Guid)) { }
            public DataColumn FKANIColumn => Columns["FKANI"];
            public DataColumn FKDNISColumn => Columns["FKDNIS"];
            internal tblData_DNISByCallDataTable(DataTable table) : base(table) { }
            public tblData_DNISByCallRow NewtblData_DNISByCallRow() => (tblData_DNISByCallRow)NewRow();
            public void AddtblData_DNISByCallRow(tblData_DNISByCallRow row) => Rows.Add(row);
            public void RemovetblData_DNISByCallRow(tblData_DNISByCallRow row) => Rows.Remove(row);
        }
        public partial class tblData_DNISByCallRow : DataRow {
            private tblData_DNISByCallDataTable tabletblData_DNISByCall;
            internal tblData_DNISByCallRow(DataRowBuilder rb) : base(rb) { this.tabletblData_DNISByCall = (tblData_DNISByCallDataTable)this.Table; }
        }
        public partial class tblData_DNISPerformanceByPeriodDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_DNISPerformanceByPeriodRow> {
            public tblData_DNISPerformanceByPeriodDataTable() : base("tblData_DNISPerformanceByPeriod", "FKDNIS", typeof(System.Guid)) { }
            public DataColumn FKDNISColumn => Columns["FKDNIS"];
            internal tblData_DNISPerformanceByPeriodDataTable(DataTable table) : base(table) { }
            public tblData_DNISPerformanceByPeriodRow NewtblData_DNISPerformanceByPeriodRow() => (tblData_DNISPerformanceByPeriodRow)NewRow();
            public void AddtblData_DNISPerformanceByPeriodRow(tblData_DNISPerformanceByPeriodRow row) => Rows.Add(row);
            public void RemovetblData_DNISPerformanceByPeriodRow(tblData_DNISPerformanceByPeriodRow row) => Rows.Remove(row);
        }
        public partial class tblData_DNISPerformanceByPeriodRow : DataRow {
            private tblData_DNISPerformanceByPeriodDataTable tabletblData_DNISPerformanceByPeriod;
            internal tblData_DNISPerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_DNISPerformanceByPeriod = (tblData_DNISPerformanceByPeriodDataTable)this.Table; }
        }
        public partial class tblData_EMail_AgentsLogInIntervalDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_EMail_AgentsLogInIntervalRow> {
            public tblData_EMail_AgentsLogInIntervalDataTable() : base("tblData_EMail_AgentsLogInInterval", "FKAgent", typeof(System.Guid)) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            internal tblData_EMail_AgentsLogInIntervalDataTable(DataTable table) : base(table) { }
            public tblData_EMail_AgentsLogInIntervalRow NewtblData_EMail_AgentsLogInIntervalRow() => (tblData_EMail_AgentsLogInIntervalRow)NewRow();
            public void AddtblData_EMail_AgentsLogInIntervalRow(tblData_EMail_AgentsLogInIntervalRow row) => Rows.Add(row);
            public void RemovetblData_EMail_AgentsLogInIntervalRow(tblData_EMail_AgentsLogInIntervalRow row) => Rows.Remove(row);
        }
        public partial class tblData_EMail_AgentsLogInIntervalRow : DataRow {
            private tblData_EMail_AgentsLogInIntervalDataTable tabletblData_EMail_AgentsLogInInterval;
            internal tblData_EMail_AgentsLogInIntervalRow(DataRowBuilder rb) : base(rb) { this.tabletblData_EMail_AgentsLogInInterval = (tblData_EMail_AgentsLogInIntervalDataTable)this.Table; }
        }
        public partial class tblData_EMail_AgentsLogInShiftsDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_EMail_AgentsLogInShiftsRow> {
            public tblData_EMail_AgentsLogInShiftsDataTable() : base("tblData_EMail_AgentsLogInShifts", "FKAgent", typeof(System.Guid)) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            internal tblData_EMail_AgentsLogInShiftsDataTable(DataTable table) : base(table) { }
            public tblData_EMail_AgentsLogInShiftsRow NewtblData_EMail_AgentsLogInShiftsRow() => (tblData_EMail_AgentsLogInShiftsRow)NewRow();
            public void AddtblData_EMail_AgentsLogInShiftsRow(tblData_EMail_AgentsLogInShiftsRow row) => Rows.Add(row);
            public void RemovetblData_EMail_AgentsLogInShiftsRow(tblData_EMail_AgentsLogInShiftsRow row) => Rows.Remove(row);
        }
        public partial class tblData_EMail_AgentsLogInShiftsRow : DataRow {
            private tblData_EMail_AgentsLogInShiftsDataTable tabletblData_EMail_AgentsLogInShifts;
            internal tblData_EMail_AgentsLogInShiftsRow(DataRowBuilder rb) : base(rb) { this.tabletblData_EMail_AgentsLogInShifts = (tblData_EMail_AgentsLogInShiftsDataTable)this.Table; }
        }
        public partial class tblData_EMail_QueueIntervalPerformanceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_EMail_QueueIntervalPerformanceRow> {
            public tblData_EMail_QueueIntervalPerformanceDataTable() : base("tblData_EMail_QueueIntervalPerformance", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_EMail_QueueIntervalPerformanceDataTable(DataTable table) : base(table) { }
            public tblData_EMail_QueueIntervalPerformanceRow NewtblData_EMail_QueueIntervalPerformanceRow() => (tblData_EMail_QueueIntervalPerformanceRow)NewRow();
            public void AddtblData_EMail_QueueIntervalPerformanceRow(tblData_EMail_QueueIntervalPerformanceRow row) => Rows.Add(row);
            public void RemovetblData_EMail_QueueIntervalPerformanceRow(tblData_EMail_QueueIntervalPerformanceRow row) => Rows.Remove(row);
        }
        public partial class tblData_EMail_QueueIntervalPerformanceRow : DataRow {
            private tblData_EMail_QueueIntervalPerformanceDataTable tabletblData_EMail_QueueIntervalPerformance;
            internal tblData_EMail_QueueIntervalPerformanceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_EMail_QueueIntervalPerformance = (tblData_EMail_QueueIntervalPerformanceDataTable)this.Table; }
        }
        public partial class tblData_ExtensionByAccountCodeDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_ExtensionByAccountCodeRow> {
            public tblData_ExtensionByAccountCodeDataTable() : base("tblData_ExtensionByAccountCode", "FKAccountCode", typeof(System.Guid), "FKExtension", typeof(System.Guid)) { }
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            internal tblData_ExtensionByAccountCodeDataTable(DataTable table) : base(table) { }
            public tblData_ExtensionByAccountCodeRow NewtblData_ExtensionByAccountCodeRow() => (tblData_ExtensionByAccountCodeRow)NewRow();
            public void AddtblData_ExtensionByAccountCodeRow(tblData_ExtensionByAccountCodeRow row) => Rows.Add(row);
            public void RemovetblData_ExtensionByAccountCodeRow(tblData_ExtensionByAccountCodeRow row) => Rows.Remove(row);
        }
        public partial class tblData_ExtensionByAccountCodeRow : DataRow {
            private tblData_ExtensionByAccountCodeDataTable tabletblData_ExtensionByAccountCode;
            internal tblData_ExtensionByAccountCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblData_ExtensionByAccountCode = (tblData_ExtensionByAccountCodeDataTable)this.Table; }
        }
        public partial class tblData_ExtensionPerformanceByPeriodDataTable {
            private DataColumn columnValuesArray;
            public DataColumn ValuesArrayColumn => this.columnValuesArray;
            private DataColumn columnPkey;
            public DataColumn PkeyColumn => this.columnPkey;
            private DataColumn columnMidnightStartDate;
            public DataColumn MidnightStartDateColumn => this.columnMidnightStartDate;
            private DataColumn columnFKDayOfWeek;
            public DataColumn FKDayOfWeekColumn => this.columnFKDayOfWeek;
            private DataColumn columnFKTimeInterval;
            public DataColumn FKTimeIntervalColumn => this.columnFKTimeInterval;
            private DataColumn columnFKExtension;
            public DataColumn FKExtensionColumn => this.columnFKExtension;
            private DataColumn columnPosition;
            public DataColumn PositionColumn => this.columnPosition;
            private DataColumn columnShortACD;
            public DataColumn ShortACDColumn => this.columnShortACD;
            private DataColumn columnACDCount;
            public DataColumn ACDCountColumn => this.columnACDCount;
            private DataColumn columnACDDuration;
            public DataColumn ACDDurationColumn => this.columnACDDuration;
            private DataColumn columnACDTTAns;
            public DataColumn ACDTTAnsColumn => this.columnACDTTAns;
            private DataColumn columnShortNonACD;
            public DataColumn ShortNonACDColumn => this.columnShortNonACD;
            private DataColumn columnNonACDCount;
            public DataColumn NonACDCountColumn => this.columnNonACDCount;
            private DataColumn columnNonACDDuration;
            public DataColumn NonACDDurationColumn => this.columnNonACDDuration;
            private DataColumn columnNonACDTTAns;
            public DataColumn NonACDTTAnsColumn => this.columnNonACDTTAns;
            private DataColumn columnShortOut;
            public DataColumn ShortOutColumn => this.columnShortOut;
            private DataColumn columnOutCount;
            public DataColumn OutCountColumn => this.columnOutCount;
            private DataColumn columnOutDuration;
            public DataColumn OutDurationColumn => this.columnOutDuration;
            private DataColumn columnAbandonCount;
            public DataColumn AbandonCountColumn => this.columnAbandonCount;
            private DataColumn columnTTAbandon;
            public DataColumn TTAbandonColumn => this.columnTTAbandon;
            private DataColumn columnRequeueCount;
            public DataColumn RequeueCountColumn => this.columnRequeueCount;
            private DataColumn columnTransferIn;
            public DataColumn TransferInColumn => this.columnTransferIn;
            private DataColumn columnTransferOut;
            public DataColumn TransferOutColumn => this.columnTransferOut;
            private DataColumn columnConference;
            public DataColumn ConferenceColumn => this.columnConference;
            private DataColumn columnAccountCodes;
            public DataColumn AccountCodesColumn => this.columnAccountCodes;
            private DataColumn columnOutAccountCodes;
            public DataColumn OutAccountCodesColumn => this.columnOutAccountCodes;
            private DataColumn columnInternalACDCount;
            public DataColumn InternalACDCountColumn => this.columnInternalACDCount;
            private DataColumn columnInternalACDDuration;
            public DataColumn InternalACDDurationColumn => this.columnInternalACDDuration;
            private DataColumn columnExternalACDCount;
            public DataColumn ExternalACDCountColumn => this.columnExternalACDCount;
            private DataColumn columnExternalACDDuration;
            public DataColumn ExternalACDDurationColumn => this.columnExternalACDDuration;
            private DataColumn columnInternalNonACDCount;
            public DataColumn InternalNonACDCountColumn => this.columnInternalNonACDCount;
            private DataColumn columnInternalNonACDDuration;
            public DataColumn InternalNonACDDurationColumn => this.columnInternalNonACDDuration;
            private DataColumn columnExternalNonACDCount;
            public DataColumn ExternalNonACDCountColumn => this.columnExternalNonACDCount;
            private DataColumn columnExternalNonACDDuration;
            public DataColumn ExternalNonACDDurationColumn => this.columnExternalNonACDDuration;
            private DataColumn columnInternalOutCount;
            public DataColumn InternalOutCountColumn => this.columnInternalOutCount;
            private DataColumn columnInternalOutDuration;
            public DataColumn InternalOutDurationColumn => this.columnInternalOutDuration;
            private DataColumn columnExternalOutCount;
            public DataColumn ExternalOutCountColumn => this.columnExternalOutCount;
            private DataColumn columnExternalOutDuration;
            public DataColumn ExternalOutDurationColumn => this.columnExternalOutDuration;
            public tblData_ExtensionPerformanceByPeriodDataTable() { this.TableName = "tblData_ExtensionPerformanceByPeriod"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            internal tblData_ExtensionPerformanceByPeriodDataTable(DataTable table) { this.TableName = table.TableName; this.CaseSensitive = table.CaseSensitive; this.Locale = table.Locale; this.Namespace = table.Namespace; this.Prefix = table.Prefix; this.MinimumCapacity = table.MinimumCapacity; }
            public int Count => this.Rows.Count;
            public tblData_ExtensionPerformanceByPeriodRow this[int index] => (tblData_ExtensionPerformanceByPeriodRow)this.Rows[index];
            private tblData_ExtensionPerformanceByPeriodRowChangeEventHandler bpd;
            private tblData_ExtensionPerformanceByPeriodRowChangeEventHandler bpc;
            private tblData_ExtensionPerformanceByPeriodRowChangeEventHandler bpf;
            private tblData_ExtensionPerformanceByPeriodRowChangeEventHandler bpe;
        }
        public partial class tblData_ExtensionPerformanceByPeriodRow : DataRow {
            private tblData_ExtensionPerformanceByPeriodDataTable tabletblData_ExtensionPerformanceByPeriod;
            internal tblData_ExtensionPerformanceByPeriodRow(DataRowBuilder rb) : base(rb) { this.tabletblData_ExtensionPerformanceByPeriod = (tblData_ExtensionPerformanceByPeriodDataTable)this.Table; }
            public string ValuesArray { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ValuesArrayColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ValuesArrayColumn] = value; }
            public bool IsValuesArrayNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ValuesArrayColumn);
            public void SetValuesArrayNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ValuesArrayColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblData_ExtensionPerformanceByPeriod.PkeyColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.PkeyColumn] = Convert.DBNull;
            public System.DateTime MidnightStartDate { get => (System.DateTime)this[this.tabletblData_ExtensionPerformanceByPeriod.MidnightStartDateColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.MidnightStartDateColumn] = value; }
            public bool IsMidnightStartDateNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.MidnightStartDateColumn);
            public void SetMidnightStartDateNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.MidnightStartDateColumn] = Convert.DBNull;
            public System.Guid FKDayOfWeek { get => (System.Guid)this[this.tabletblData_ExtensionPerformanceByPeriod.FKDayOfWeekColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.FKDayOfWeekColumn] = value; }
            public bool IsFKDayOfWeekNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.FKDayOfWeekColumn);
            public void SetFKDayOfWeekNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.FKDayOfWeekColumn] = Convert.DBNull;
            public System.Guid FKTimeInterval { get => (System.Guid)this[this.tabletblData_ExtensionPerformanceByPeriod.FKTimeIntervalColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.FKTimeIntervalColumn] = value; }
            public bool IsFKTimeIntervalNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.FKTimeIntervalColumn);
            public void SetFKTimeIntervalNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.FKTimeIntervalColumn] = Convert.DBNull;
            public System.Guid FKExtension { get => (System.Guid)this[this.tabletblData_ExtensionPerformanceByPeriod.FKExtensionColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.FKExtensionColumn] = value; }
            public bool IsFKExtensionNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.FKExtensionColumn);
            public void SetFKExtensionNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.FKExtensionColumn] = Convert.DBNull;
            public string Position { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.PositionColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.PositionColumn] = value; }
            public bool IsPositionNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.PositionColumn);
            public void SetPositionNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.PositionColumn] = Convert.DBNull;
            public string ShortACD { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ShortACDColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortACDColumn] = value; }
            public bool IsShortACDNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ShortACDColumn);
            public void SetShortACDNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortACDColumn] = Convert.DBNull;
            public string ACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDCountColumn] = value; }
            public bool IsACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ACDCountColumn);
            public void SetACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDCountColumn] = Convert.DBNull;
            public string ACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDDurationColumn] = value; }
            public bool IsACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ACDDurationColumn);
            public void SetACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDDurationColumn] = Convert.DBNull;
            public string ACDTTAns { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ACDTTAnsColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDTTAnsColumn] = value; }
            public bool IsACDTTAnsNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ACDTTAnsColumn);
            public void SetACDTTAnsNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ACDTTAnsColumn] = Convert.DBNull;
            public string ShortNonACD { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ShortNonACDColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortNonACDColumn] = value; }
            public bool IsShortNonACDNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ShortNonACDColumn);
            public void SetShortNonACDNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortNonACDColumn] = Convert.DBNull;
            public string NonACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDCountColumn] = value; }
            public bool IsNonACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.NonACDCountColumn);
            public void SetNonACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDCountColumn] = Convert.DBNull;
            public string NonACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDDurationColumn] = value; }
            public bool IsNonACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.NonACDDurationColumn);
            public void SetNonACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDDurationColumn] = Convert.DBNull;
            public string NonACDTTAns { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDTTAnsColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDTTAnsColumn] = value; }
            public bool IsNonACDTTAnsNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.NonACDTTAnsColumn);
            public void SetNonACDTTAnsNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.NonACDTTAnsColumn] = Convert.DBNull;
            public string ShortOut { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ShortOutColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortOutColumn] = value; }
            public bool IsShortOutNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ShortOutColumn);
            public void SetShortOutNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ShortOutColumn] = Convert.DBNull;
            public string OutCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.OutCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.OutCountColumn] = value; }
            public bool IsOutCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.OutCountColumn);
            public void SetOutCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.OutCountColumn] = Convert.DBNull;
            public string OutDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.OutDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.OutDurationColumn] = value; }
            public bool IsOutDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.OutDurationColumn);
            public void SetOutDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.OutDurationColumn] = Convert.DBNull;
            public string AbandonCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.AbandonCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.AbandonCountColumn] = value; }
            public bool IsAbandonCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.AbandonCountColumn);
            public void SetAbandonCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.AbandonCountColumn] = Convert.DBNull;
            public string TTAbandon { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.TTAbandonColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.TTAbandonColumn] = value; }
            public bool IsTTAbandonNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.TTAbandonColumn);
            public void SetTTAbandonNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.TTAbandonColumn] = Convert.DBNull;
            public string RequeueCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.RequeueCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.RequeueCountColumn] = value; }
            public bool IsRequeueCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.RequeueCountColumn);
            public void SetRequeueCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.RequeueCountColumn] = Convert.DBNull;
            public string TransferIn { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.TransferInColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.TransferInColumn] = value; }
            public bool IsTransferInNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.TransferInColumn);
            public void SetTransferInNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.TransferInColumn] = Convert.DBNull;
            public string TransferOut { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.TransferOutColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.TransferOutColumn] = value; }
            public bool IsTransferOutNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.TransferOutColumn);
            public void SetTransferOutNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.TransferOutColumn] = Convert.DBNull;
            public string Conference { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ConferenceColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ConferenceColumn] = value; }
            public bool IsConferenceNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ConferenceColumn);
            public void SetConferenceNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ConferenceColumn] = Convert.DBNull;
            public string AccountCodes { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.AccountCodesColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.AccountCodesColumn] = value; }
            public bool IsAccountCodesNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.AccountCodesColumn);
            public void SetAccountCodesNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.AccountCodesColumn] = Convert.DBNull;
            public string OutAccountCodes { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.OutAccountCodesColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.OutAccountCodesColumn] = value; }
            public bool IsOutAccountCodesNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.OutAccountCodesColumn);
            public void SetOutAccountCodesNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.OutAccountCodesColumn] = Convert.DBNull;
            public string InternalACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDCountColumn] = value; }
            public bool IsInternalACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalACDCountColumn);
            public void SetInternalACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDCountColumn] = Convert.DBNull;
            public string InternalACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDDurationColumn] = value; }
            public bool IsInternalACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalACDDurationColumn);
            public void SetInternalACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalACDDurationColumn] = Convert.DBNull;
            public string ExternalACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDCountColumn] = value; }
            public bool IsExternalACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDCountColumn);
            public void SetExternalACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDCountColumn] = Convert.DBNull;
            public string ExternalACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDDurationColumn] = value; }
            public bool IsExternalACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDDurationColumn);
            public void SetExternalACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalACDDurationColumn] = Convert.DBNull;
            public string InternalNonACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDCountColumn] = value; }
            public bool IsInternalNonACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDCountColumn);
            public void SetInternalNonACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDCountColumn] = Convert.DBNull;
            public string InternalNonACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDDurationColumn] = value; }
            public bool IsInternalNonACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDDurationColumn);
            public void SetInternalNonACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalNonACDDurationColumn] = Convert.DBNull;
            public string ExternalNonACDCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDCountColumn] = value; }
            public bool IsExternalNonACDCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDCountColumn);
            public void SetExternalNonACDCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDCountColumn] = Convert.DBNull;
            public string ExternalNonACDDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDDurationColumn] = value; }
            public bool IsExternalNonACDDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDDurationColumn);
            public void SetExternalNonACDDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalNonACDDurationColumn] = Convert.DBNull;
            public string InternalOutCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutCountColumn] = value; }
            public bool IsInternalOutCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalOutCountColumn);
            public void SetInternalOutCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutCountColumn] = Convert.DBNull;
            public string InternalOutDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutDurationColumn] = value; }
            public bool IsInternalOutDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.InternalOutDurationColumn);
            public void SetInternalOutDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.InternalOutDurationColumn] = Convert.DBNull;
            public string ExternalOutCount { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutCountColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutCountColumn] = value; }
            public bool IsExternalOutCountNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutCountColumn);
            public void SetExternalOutCountNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutCountColumn] = Convert.DBNull;
            public string ExternalOutDuration { get => (string)this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutDurationColumn]; set => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutDurationColumn] = value; }
            public bool IsExternalOutDurationNull() => this.IsNull(this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutDurationColumn);
            public void SetExternalOutDurationNull() => this[this.tabletblData_ExtensionPerformanceByPeriod.ExternalOutDurationColumn] = Convert.DBNull;
        }
        public class tblData_ExtensionPerformanceByPeriodRowChangeEvent : EventArgs {
            public tblData_ExtensionPerformanceByPeriodRowChangeEvent(tblData_ExtensionPerformanceByPeriodRow row, DataRowAction action) { Row = row; Action = action; }
            public tblData_ExtensionPerformanceByPeriodRow Row { get; }
            public DataRowAction Action { get; }
        }
        public delegate void tblData_ExtensionPerformanceByPeriodRowChangeEventHandler(object sender, tblData_ExtensionPerformanceByPeriodRowChangeEvent e);
        public partial class tblData_Fax_AgentsLogInIntervalDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Fax_AgentsLogInIntervalRow> {
            public tblData_Fax_AgentsLogInIntervalDataTable() : base("tblData_Fax_AgentsLogInInterval", "FKAgent", typeof(System.Guid)) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            internal tblData_Fax_AgentsLogInIntervalDataTable(DataTable table) : base(table) { }
            public tblData_Fax_AgentsLogInIntervalRow NewtblData_Fax_AgentsLogInIntervalRow() => (tblData_Fax_AgentsLogInIntervalRow)NewRow();
            public void AddtblData_Fax_AgentsLogInIntervalRow(tblData_Fax_AgentsLogInIntervalRow row) => Rows.Add(row);
            public void RemovetblData_Fax_AgentsLogInIntervalRow(tblData_Fax_AgentsLogInIntervalRow row) => Rows.Remove(row);
        }
        public partial class tblData_Fax_AgentsLogInIntervalRow : DataRow {
            private tblData_Fax_AgentsLogInIntervalDataTable tabletblData_Fax_AgentsLogInInterval;
            internal tblData_Fax_AgentsLogInIntervalRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Fax_AgentsLogInInterval = (tblData_Fax_AgentsLogInIntervalDataTable)this.Table; }
        }
        public partial class tblData_Fax_AgentsLogInShiftsDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Fax_AgentsLogInShiftsRow> {
            public tblData_Fax_AgentsLogInShiftsDataTable() : base("tblData_Fax_AgentsLogInShifts", "FKAgent", typeof(System.Guid)) { }
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            internal tblData_Fax_AgentsLogInShiftsDataTable(DataTable table) : base(table) { }
            public tblData_Fax_AgentsLogInShiftsRow NewtblData_Fax_AgentsLogInShiftsRow() => (tblData_Fax_AgentsLogInShiftsRow)NewRow();
            public void AddtblData_Fax_AgentsLogInShiftsRow(tblData_Fax_AgentsLogInShiftsRow row) => Rows.Add(row);
            public void RemovetblData_Fax_AgentsLogInShiftsRow(tblData_Fax_AgentsLogInShiftsRow row) => Rows.Remove(row);
        }
        public partial class tblData_Fax_AgentsLogInShiftsRow : DataRow {
            private tblData_Fax_AgentsLogInShiftsDataTable tabletblData_Fax_AgentsLogInShifts;
            internal tblData_Fax_AgentsLogInShiftsRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Fax_AgentsLogInShifts = (tblData_Fax_AgentsLogInShiftsDataTable)this.Table; }
        }
        public partial class tblData_Fax_QueueIntervalPerformanceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_Fax_QueueIntervalPerformanceRow> {
            public tblData_Fax_QueueIntervalPerformanceDataTable() : base("tblData_Fax_QueueIntervalPerformance", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_Fax_QueueIntervalPerformanceDataTable(DataTable table) : base(table) { }
            public tblData_Fax_QueueIntervalPerformanceRow NewtblData_Fax_QueueIntervalPerformanceRow() => (tblData_Fax_QueueIntervalPerformanceRow)NewRow();
            public void AddtblData_Fax_QueueIntervalPerformanceRow(tblData_Fax_QueueIntervalPerformanceRow row) => Rows.Add(row);
            public void RemovetblData_Fax_QueueIntervalPerformanceRow(tblData_Fax_QueueIntervalPerformanceRow row) => Rows.Remove(row);
        }
        public partial class tblData_Fax_QueueIntervalPerformanceRow : DataRow {
            private tblData_Fax_QueueIntervalPerformanceDataTable tabletblData_Fax_QueueIntervalPerformance;
            internal tblData_Fax_QueueIntervalPerformanceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_Fax_QueueIntervalPerformance = (tblData_Fax_QueueIntervalPerformanceDataTable)this.Table; }
        }
        public partial class tblData_InboundTraceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_InboundTraceRow> {
            public tblData_InboundTraceDataTable() : base("tblData_InboundTrace", "FKANI", typeof(System.Guid), "FKAccountCode", typeof(System.Guid), "FKAgent", typeof(System.Guid), "FKAgentGroup", typeof(System.Guid), "FKDNIS", typeof(System.Guid), "FKExtension", typeof(System.Guid), "FKQueue", typeof(System.Guid), "FKTrunk", typeof(System.Guid)) { }
            public DataColumn FKANIColumn => Columns["FKANI"];
            public DataColumn FKAccountCodeColumn => Columns["FKAccountCode"];
            public DataColumn FKAgentColumn => Columns["FKAgent"];
            public DataColumn FKAgentGroupColumn => Columns["FKAgentGroup"];
            public DataColumn FKDNISColumn => Columns["FKDNIS"];
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            public DataColumn FKTrunkColumn => Columns["FKTrunk"];
            internal tblData_InboundTraceDataTable(DataTable table) : base(table) { }
            public tblData_InboundTraceRow NewtblData_InboundTraceRow() => (tblData_InboundTraceRow)NewRow();
            public void AddtblData_InboundTraceRow(tblData_InboundTraceRow row) => Rows.Add(row);
            public void RemovetblData_InboundTraceRow(tblData_InboundTraceRow row) => Rows.Remove(row);
        }
        public partial class tblData_InboundTraceRow : DataRow {
            private tblData_InboundTraceDataTable tabletblData_InboundTrace;
            internal tblData_InboundTraceRow(DataRowBuilder rb) : base(rb) { this.tabletblData_InboundTrace = (tblData_InboundTraceDataTable)this.Table; }
        }
        public partial class tblData_IQueue_ExtensionDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_IQueue_ExtensionRow> {
            public tblData_IQueue_ExtensionDataTable() : base("tblData_IQueue_Extension", "FKExtension", typeof(System.Guid)) { }
            public DataColumn FKExtensionColumn => Columns["FKExtension"];
            internal tblData_IQueue_ExtensionDataTable(DataTable table) : base(table) { }
            public tblData_IQueue_ExtensionRow NewtblData_IQueue_ExtensionRow() => (tblData_IQueue_ExtensionRow)NewRow();
            public void AddtblData_IQueue_ExtensionRow(tblData_IQueue_ExtensionRow row) => Rows.Add(row);
            public void RemovetblData_IQueue_ExtensionRow(tblData_IQueue_ExtensionRow row) => Rows.Remove(row);
        }
        public partial class tblData_IQueue_ExtensionRow : DataRow {
            private tblData_IQueue_ExtensionDataTable tabletblData_IQueue_Extension;
            internal tblData_IQueue_ExtensionRow(DataRowBuilder rb) : base(rb) { this.tabletblData_IQueue_Extension = (tblData_IQueue_ExtensionDataTable)this.Table; }
        }
        public partial class tblData_IQueue_VoiceMenuDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_IQueue_VoiceMenuRow> {
            public tblData_IQueue_VoiceMenuDataTable() : base("tblData_IQueue_VoiceMenu", "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_IQueue_VoiceMenuDataTable(DataTable table) : base(table) { }
            public tblData_IQueue_VoiceMenuRow NewtblData_IQueue_VoiceMenuRow() => (tblData_IQueue_VoiceMenuRow)NewRow();
            public void AddtblData_IQueue_VoiceMenuRow(tblData_IQueue_VoiceMenuRow row) => Rows.Add(row);
            public void RemovetblData_IQueue_VoiceMenuRow(tblData_IQueue_VoiceMenuRow row) => Rows.Remove(row);
        }
        public partial class tblData_IQueue_VoiceMenuRow : DataRow {
            private tblData_IQueue_VoiceMenuDataTable tabletblData_IQueue_VoiceMenu;
            internal tblData_IQueue_VoiceMenuRow(DataRowBuilder rb) : base(rb) { this.tabletblData_IQueue_VoiceMenu = (tblData_IQueue_VoiceMenuDataTable)this.Table; }
        }
        public partial class tblData_IQueue_VoiceMenuByExitCodeDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_IQueue_VoiceMenuByExitCodeRow> {
            public tblData_IQueue_VoiceMenuByExitCodeDataTable() : base("tblData_IQueue_VoiceMenuByExitCode", "FKExitCode", typeof(System.Guid), "FKQueue", typeof(System.Guid)) { }
            public DataColumn FKExitCodeColumn => Columns["FKExitCode"];
            public DataColumn FKQueueColumn => Columns["FKQueue"];
            internal tblData_IQueue_VoiceMenuByExitCodeDataTable(DataTable table) : base(table) { }
            public tblData_IQueue_VoiceMenuByExitCodeRow NewtblData_IQueue_VoiceMenuByExitCodeRow() => (tblData_IQueue_VoiceMenuByExitCodeRow)NewRow();
            public void AddtblData_IQueue_VoiceMenuByExitCodeRow(tblData_IQueue_VoiceMenuByExitCodeRow row) => Rows.Add(row);
            public void RemovetblData_IQueue_VoiceMenuByExitCodeRow(tblData_IQueue_VoiceMenuByExitCodeRow row) => Rows.Remove(row);
        }
        public partial class tblData_IQueue_VoiceMenuByExitCodeRow : DataRow {
            private tblData_IQueue_VoiceMenuByExitCodeDataTable tabletblData_IQueue_VoiceMenuByExitCode;
            internal tblData_IQueue_VoiceMenuByExitCodeRow(DataRowBuilder rb) : base(rb) { this.tabletblData_IQueue_VoiceMenuByExitCode = (tblData_IQueue_VoiceMenuByExitCodeDataTable)this.Table; }
        }
        public partial class tblData_AgentEventsDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblData_AgentEventsRow> {
            public tblData_AgentEventsDataTable() : base("tblData_AgentEvents") { }
            internal tblData_AgentEventsDataTable(DataTable table) : base(table) { }
            public tblData_AgentEventsRow NewtblData_AgentEventsRow() => (tblData_AgentEventsRow)NewRow();
            public void AddtblData_AgentEventsRow(tblData_AgentEventsRow row) => Rows.Add(row);
            public void RemovetblData_AgentEventsRow(tblData_AgentEventsRow row) => Rows.Remove(row);
        }
        public partial class tblData_AgentEventsRow : DataRow {
            private tblData_AgentEventsDataTable tabletblData_AgentEvents;
            internal tblData_AgentEventsRow(DataRowBuilder rb) : base(rb) { this.tabletblData_AgentEvents = (tblData_AgentEventsDataTable)this.Table; }
        }
        public partial class tblExchange_CaseDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblExchange_CaseRow> {
            public tblExchange_CaseDataTable() : base("tblExchange_Case", "CaseID", typeof(long), "DateCreated", typeof(System.DateTime), "FKCustomerID", typeof(long), "FKPreferredAgentID", typeof(System.Guid)) { }
            internal tblExchange_CaseDataTable(DataTable table) : base(table) { }
            public DataColumn CaseIDColumn => Columns["CaseID"];
            public DataColumn DateCreatedColumn => Columns["DateCreated"];
            public DataColumn FKCustomerIDColumn => Columns["FKCustomerID"];
            public DataColumn FKPreferredAgentIDColumn => Columns["FKPreferredAgentID"];
            public tblExchange_CaseRow NewtblExchange_CaseRow() => (tblExchange_CaseRow)NewRow();
            public void AddtblExchange_CaseRow(tblExchange_CaseRow row) => Rows.Add(row);
            public void RemovetblExchange_CaseRow(tblExchange_CaseRow row) => Rows.Remove(row);
        }
        public partial class tblExchange_CaseRow : DataRow {
            private tblExchange_CaseDataTable tabletblExchange_Case;
            internal tblExchange_CaseRow(DataRowBuilder rb) : base(rb) { this.tabletblExchange_Case = (tblExchange_CaseDataTable)this.Table; }
            public long CaseID { get => (long)this[this.tabletblExchange_Case.CaseIDColumn]; set => this[this.tabletblExchange_Case.CaseIDColumn] = value; }
            public bool IsCaseIDNull() => this.IsNull(this.tabletblExchange_Case.CaseIDColumn);
            public void SetCaseIDNull() => this[this.tabletblExchange_Case.CaseIDColumn] = Convert.DBNull;
            public System.DateTime DateCreated { get => (System.DateTime)this[this.tabletblExchange_Case.DateCreatedColumn]; set => this[this.tabletblExchange_Case.DateCreatedColumn] = value; }
            public bool IsDateCreatedNull() => this.IsNull(this.tabletblExchange_Case.DateCreatedColumn);
            public void SetDateCreatedNull() => this[this.tabletblExchange_Case.DateCreatedColumn] = Convert.DBNull;
            public long FKCustomerID { get => (long)this[this.tabletblExchange_Case.FKCustomerIDColumn]; set => this[this.tabletblExchange_Case.FKCustomerIDColumn] = value; }
            public bool IsFKCustomerIDNull() => this.IsNull(this.tabletblExchange_Case.FKCustomerIDColumn);
            public void SetFKCustomerIDNull() => this[this.tabletblExchange_Case.FKCustomerIDColumn] = Convert.DBNull;
            public System.Guid FKPreferredAgentID { get => (System.Guid)this[this.tabletblExchange_Case.FKPreferredAgentIDColumn]; set => this[this.tabletblExchange_Case.FKPreferredAgentIDColumn] = value; }
            public bool IsFKPreferredAgentIDNull() => this.IsNull(this.tabletblExchange_Case.FKPreferredAgentIDColumn);
            public void SetFKPreferredAgentIDNull() => this[this.tabletblExchange_Case.FKPreferredAgentIDColumn] = Convert.DBNull;
        }
        public partial class tblExchange_MessageDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblExchange_MessageRow> {
            public tblExchange_MessageDataTable() : base("tblExchange_Message", "Pkey", typeof(long), "URL", typeof(string), "CreateDate", typeof(System.DateTime), "FKCaseID", typeof(long), "FKOriginalQueueID", typeof(System.Guid), "LastUpdate", typeof(System.DateTime), "FKLastGoodAction", typeof(int), "AuditCount", typeof(int), "LastAuditDate", typeof(System.DateTime)) { }
            internal tblExchange_MessageDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn URLColumn => Columns["URL"];
            public DataColumn CreateDateColumn => Columns["CreateDate"];
            public DataColumn FKCaseIDColumn => Columns["FKCaseID"];
            public DataColumn FKOriginalQueueIDColumn => Columns["FKOriginalQueueID"];
            public DataColumn LastUpdateColumn => Columns["LastUpdate"];
            public DataColumn FKLastGoodActionColumn => Columns["FKLastGoodAction"];
            public DataColumn AuditCountColumn => Columns["AuditCount"];
            public DataColumn LastAuditDateColumn => Columns["LastAuditDate"];
            public tblExchange_MessageRow NewtblExchange_MessageRow() => (tblExchange_MessageRow)NewRow();
            public void AddtblExchange_MessageRow(tblExchange_MessageRow row) => Rows.Add(row);
            public void RemovetblExchange_MessageRow(tblExchange_MessageRow row) => Rows.Remove(row);
            public tblExchange_MessageRow FindByPkey(long Pkey) => (tblExchange_MessageRow)Rows.Find(Pkey);
        }
        public partial class tblExchange_MessageRow : DataRow {
            private tblExchange_MessageDataTable tabletblExchange_Message;
            internal tblExchange_MessageRow(DataRowBuilder rb) : base(rb) { this.tabletblExchange_Message = (tblExchange_MessageDataTable)this.Table; }
            public long Pkey { get => (long)this[this.tabletblExchange_Message.PkeyColumn]; set => this[this.tabletblExchange_Message.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblExchange_Message.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblExchange_Message.PkeyColumn] = Convert.DBNull;
            public string URL { get => (string)this[this.tabletblExchange_Message.URLColumn]; set => this[this.tabletblExchange_Message.URLColumn] = value; }
            public bool IsURLNull() => this.IsNull(this.tabletblExchange_Message.URLColumn);
            public void SetURLNull() => this[this.tabletblExchange_Message.URLColumn] = Convert.DBNull;
            public System.DateTime CreateDate { get => (System.DateTime)this[this.tabletblExchange_Message.CreateDateColumn]; set => this[this.tabletblExchange_Message.CreateDateColumn] = value; }
            public bool IsCreateDateNull() => this.IsNull(this.tabletblExchange_Message.CreateDateColumn);
            public void SetCreateDateNull() => this[this.tabletblExchange_Message.CreateDateColumn] = Convert.DBNull;
            public long FKCaseID { get => (long)this[this.tabletblExchange_Message.FKCaseIDColumn]; set => this[this.tabletblExchange_Message.FKCaseIDColumn] = value; }
            public bool IsFKCaseIDNull() => this.IsNull(this.tabletblExchange_Message.FKCaseIDColumn);
            public void SetFKCaseIDNull() => this[this.tabletblExchange_Message.FKCaseIDColumn] = Convert.DBNull;
            public System.Guid FKOriginalQueueID { get => (System.Guid)this[this.tabletblExchange_Message.FKOriginalQueueIDColumn]; set => this[this.tabletblExchange_Message.FKOriginalQueueIDColumn] = value; }
            public bool IsFKOriginalQueueIDNull() => this.IsNull(this.tabletblExchange_Message.FKOriginalQueueIDColumn);
            public void SetFKOriginalQueueIDNull() => this[this.tabletblExchange_Message.FKOriginalQueueIDColumn] = Convert.DBNull;
            public System.DateTime LastUpdate { get => (System.DateTime)this[this.tabletblExchange_Message.LastUpdateColumn]; set => this[this.tabletblExchange_Message.LastUpdateColumn] = value; }
            public bool IsLastUpdateNull() => this.IsNull(this.tabletblExchange_Message.LastUpdateColumn);
            public void SetLastUpdateNull() => this[this.tabletblExchange_Message.LastUpdateColumn] = Convert.DBNull;
            public int FKLastGoodAction { get => (int)this[this.tabletblExchange_Message.FKLastGoodActionColumn]; set => this[this.tabletblExchange_Message.FKLastGoodActionColumn] = value; }
            public bool IsFKLastGoodActionNull() => this.IsNull(this.tabletblExchange_Message.FKLastGoodActionColumn);
            public void SetFKLastGoodActionNull() => this[this.tabletblExchange_Message.FKLastGoodActionColumn] = Convert.DBNull;
            public int AuditCount { get => (int)this[this.tabletblExchange_Message.AuditCountColumn]; set => this[this.tabletblExchange_Message.AuditCountColumn] = value; }
            public bool IsAuditCountNull() => this.IsNull(this.tabletblExchange_Message.AuditCountColumn);
            public void SetAuditCountNull() => this[this.tabletblExchange_Message.AuditCountColumn] = Convert.DBNull;
            public System.DateTime LastAuditDate { get => (System.DateTime)this[this.tabletblExchange_Message.LastAuditDateColumn]; set => this[this.tabletblExchange_Message.LastAuditDateColumn] = value; }
            public bool IsLastAuditDateNull() => this.IsNull(this.tabletblExchange_Message.LastAuditDateColumn);
            public void SetLastAuditDateNull() => this[this.tabletblExchange_Message.LastAuditDateColumn] = Convert.DBNull;
        }
        public partial class tblExchange_MessageAttributesDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblExchange_MessageAttributesRow> {
            public tblExchange_MessageAttributesDataTable() : base("tblExchange_MessageAttributes", "FKMessageID", typeof(long), "FKParentMessageID", typeof(long), "Subject", typeof(string), "OriginalEntryID", typeof(byte[]), "ReplyEntryID", typeof(byte[])) { }
            internal tblExchange_MessageAttributesDataTable(DataTable table) : base(table) { }
            public DataColumn FKMessageIDColumn => Columns["FKMessageID"];
            public DataColumn FKParentMessageIDColumn => Columns["FKParentMessageID"];
            public DataColumn SubjectColumn => Columns["Subject"];
            public DataColumn OriginalEntryIDColumn => Columns["OriginalEntryID"];
            public DataColumn ReplyEntryIDColumn => Columns["ReplyEntryID"];
            public tblExchange_MessageAttributesRow NewtblExchange_MessageAttributesRow() => (tblExchange_MessageAttributesRow)NewRow();
            public void AddtblExchange_MessageAttributesRow(tblExchange_MessageAttributesRow row) => Rows.Add(row);
            public void RemovetblExchange_MessageAttributesRow(tblExchange_MessageAttributesRow row) => Rows.Remove(row);
        }
        public partial class tblExchange_MessageAttributesRow : DataRow {
            private tblExchange_MessageAttributesDataTable tabletblExchange_MessageAttributes;
            internal tblExchange_MessageAttributesRow(DataRowBuilder rb) : base(rb) { this.tabletblExchange_MessageAttributes = (tblExchange_MessageAttributesDataTable)this.Table; }
            public long FKMessageID { get => (long)this[this.tabletblExchange_MessageAttributes.FKMessageIDColumn]; set => this[this.tabletblExchange_MessageAttributes.FKMessageIDColumn] = value; }
            public bool IsFKMessageIDNull() => this.IsNull(this.tabletblExchange_MessageAttributes.FKMessageIDColumn);
            public void SetFKMessageIDNull() => this[this.tabletblExchange_MessageAttributes.FKMessageIDColumn] = Convert.DBNull;
            public long FKParentMessageID { get => (long)this[this.tabletblExchange_MessageAttributes.FKParentMessageIDColumn]; set => this[this.tabletblExchange_MessageAttributes.FKParentMessageIDColumn] = value; }
            public bool IsFKParentMessageIDNull() => this.IsNull(this.tabletblExchange_MessageAttributes.FKParentMessageIDColumn);
            public void SetFKParentMessageIDNull() => this[this.tabletblExchange_MessageAttributes.FKParentMessageIDColumn] = Convert.DBNull;
            public string Subject { get => (string)this[this.tabletblExchange_MessageAttributes.SubjectColumn]; set => this[this.tabletblExchange_MessageAttributes.SubjectColumn] = value; }
            public bool IsSubjectNull() => this.IsNull(this.tabletblExchange_MessageAttributes.SubjectColumn);
            public void SetSubjectNull() => this[this.tabletblExchange_MessageAttributes.SubjectColumn] = Convert.DBNull;
            public byte[] OriginalEntryID { get => (byte[])this[this.tabletblExchange_MessageAttributes.OriginalEntryIDColumn]; set => this[this.tabletblExchange_MessageAttributes.OriginalEntryIDColumn] = value; }
            public bool IsOriginalEntryIDNull() => this.IsNull(this.tabletblExchange_MessageAttributes.OriginalEntryIDColumn);
            public void SetOriginalEntryIDNull() => this[this.tabletblExchange_MessageAttributes.OriginalEntryIDColumn] = Convert.DBNull;
            public byte[] ReplyEntryID { get => (byte[])this[this.tabletblExchange_MessageAttributes.ReplyEntryIDColumn]; set => this[this.tabletblExchange_MessageAttributes.ReplyEntryIDColumn] = value; }
            public bool IsReplyEntryIDNull() => this.IsNull(this.tabletblExchange_MessageAttributes.ReplyEntryIDColumn);
            public void SetReplyEntryIDNull() => this[this.tabletblExchange_MessageAttributes.ReplyEntryIDColumn] = Convert.DBNull;
        }
        public partial class tblExchange_CustomerDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tblExchange_CustomerRow> {
            public tblExchange_CustomerDataTable() : base("tblExchange_Customer", "CustomerID", typeof(long), "EmailAddress", typeof(string), "DateCreated", typeof(System.DateTime)) { }
            internal tblExchange_CustomerDataTable(DataTable table) : base(table) { }
            public DataColumn CustomerIDColumn => Columns["CustomerID"];
            public DataColumn EmailAddressColumn => Columns["EmailAddress"];
            public DataColumn DateCreatedColumn => Columns["DateCreated"];
            public tblExchange_CustomerRow NewtblExchange_CustomerRow() => (tblExchange_CustomerRow)NewRow();
            public void AddtblExchange_CustomerRow(tblExchange_CustomerRow row) => Rows.Add(row);
            public void RemovetblExchange_CustomerRow(tblExchange_CustomerRow row) => Rows.Remove(row);
        }
        public partial class tblExchange_CustomerRow : DataRow {
            private tblExchange_CustomerDataTable tabletblExchange_Customer;
            internal tblExchange_CustomerRow(DataRowBuilder rb) : base(rb) { this.tabletblExchange_Customer = (tblExchange_CustomerDataTable)this.Table; }
            public long CustomerID { get => (long)this[this.tabletblExchange_Customer.CustomerIDColumn]; set => this[this.tabletblExchange_Customer.CustomerIDColumn] = value; }
            public bool IsCustomerIDNull() => this.IsNull(this.tabletblExchange_Customer.CustomerIDColumn);
            public void SetCustomerIDNull() => this[this.tabletblExchange_Customer.CustomerIDColumn] = Convert.DBNull;
            public string EmailAddress { get => (string)this[this.tabletblExchange_Customer.EmailAddressColumn]; set => this[this.tabletblExchange_Customer.EmailAddressColumn] = value; }
            public bool IsEmailAddressNull() => this.IsNull(this.tabletblExchange_Customer.EmailAddressColumn);
            public void SetEmailAddressNull() => this[this.tabletblExchange_Customer.EmailAddressColumn] = Convert.DBNull;
            public System.DateTime DateCreated { get => (System.DateTime)this[this.tabletblExchange_Customer.DateCreatedColumn]; set => this[this.tabletblExchange_Customer.DateCreatedColumn] = value; }
            public bool IsDateCreatedNull() => this.IsNull(this.tabletblExchange_Customer.DateCreatedColumn);
            public void SetDateCreatedNull() => this[this.tabletblExchange_Customer.DateCreatedColumn] = Convert.DBNull;
        }
        public partial class tbl6125_ActualTimeEventDataDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tbl6125_ActualTimeEventDataRow> {
            public tbl6125_ActualTimeEventDataDataTable() : base("tbl6125_ActualTimeEventData") { }
            internal tbl6125_ActualTimeEventDataDataTable(DataTable table) : base(table) { }
            public tbl6125_ActualTimeEventDataRow Newtbl6125_ActualTimeEventDataRow() => (tbl6125_ActualTimeEventDataRow)NewRow();
            public void Addtbl6125_ActualTimeEventDataRow(tbl6125_ActualTimeEventDataRow row) => Rows.Add(row);
            public void Removetbl6125_ActualTimeEventDataRow(tbl6125_ActualTimeEventDataRow row) => Rows.Remove(row);
        }
        public partial class tbl6125_ActualTimeEventDataRow : DataRow {
            private tbl6125_ActualTimeEventDataDataTable tabletbl6125_ActualTimeEventData;
            internal tbl6125_ActualTimeEventDataRow(DataRowBuilder rb) : base(rb) { this.tabletbl6125_ActualTimeEventData = (tbl6125_ActualTimeEventDataDataTable)this.Table; }
        }
        public partial class tbl6125_OutOfAdherenceDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tbl6125_OutOfAdherenceRow> {
            public tbl6125_OutOfAdherenceDataTable() : base("tbl6125_OutOfAdherence") { }
            internal tbl6125_OutOfAdherenceDataTable(DataTable table) : base(table) { }
            public tbl6125_OutOfAdherenceRow Newtbl6125_OutOfAdherenceRow() => (tbl6125_OutOfAdherenceRow)NewRow();
            public void Addtbl6125_OutOfAdherenceRow(tbl6125_OutOfAdherenceRow row) => Rows.Add(row);
            public void Removetbl6125_OutOfAdherenceRow(tbl6125_OutOfAdherenceRow row) => Rows.Remove(row);
        }
        public partial class tbl6125_OutOfAdherenceRow : DataRow {
            private tbl6125_OutOfAdherenceDataTable tabletbl6125_OutOfAdherence;
            internal tbl6125_OutOfAdherenceRow(DataRowBuilder rb) : base(rb) { this.tabletbl6125_OutOfAdherence = (tbl6125_OutOfAdherenceDataTable)this.Table; }
        }
        public partial class tbl6125_OutOfAdherenceSummaryDataTable : global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.DSYourSiteTable<tbl6125_OutOfAdherenceSummaryRow> {
            public tbl6125_OutOfAdherenceSummaryDataTable() : base("tbl6125_OutOfAdherenceSummary") { }
            internal tbl6125_OutOfAdherenceSummaryDataTable(DataTable table) : base(table) { }
            public tbl6125_OutOfAdherenceSummaryRow Newtbl6125_OutOfAdherenceSummaryRow() => (tbl6125_OutOfAdherenceSummaryRow)NewRow();
            public void Addtbl6125_OutOfAdherenceSummaryRow(tbl6125_OutOfAdherenceSummaryRow row) => Rows.Add(row);
            public void Removetbl6125_OutOfAdherenceSummaryRow(tbl6125_OutOfAdherenceSummaryRow row) => Rows.Remove(row);
        }
        public partial class tbl6125_OutOfAdherenceSummaryRow : DataRow {
            private tbl6125_OutOfAdherenceSummaryDataTable tabletbl6125_OutOfAdherenceSummary;
            internal tbl6125_OutOfAdherenceSummaryRow(DataRowBuilder rb) : base(rb) { this.tabletbl6125_OutOfAdherenceSummary = (tbl6125_OutOfAdherenceSummaryDataTable)this.Table; }
        }
        private tblData_QueueSpectrumByPeriodDataTable tabletblData_QueueSpectrumByPeriod;
        public tblData_QueueSpectrumByPeriodDataTable tblData_QueueSpectrumByPeriod => this.tabletblData_QueueSpectrumByPeriod;
        private tblData_OutboundTraceDataTable tabletblData_OutboundTrace;
        public tblData_OutboundTraceDataTable tblData_OutboundTrace => this.tabletblData_OutboundTrace;
        private tblData_QueueAbandonByANIDataTable tabletblData_QueueAbandonByANI;
        public tblData_QueueAbandonByANIDataTable tblData_QueueAbandonByANI => this.tabletblData_QueueAbandonByANI;
        private tblData_QueuePerformanceByPeriodDataTable tabletblData_QueuePerformanceByPeriod;
        public tblData_QueuePerformanceByPeriodDataTable tblData_QueuePerformanceByPeriod => this.tabletblData_QueuePerformanceByPeriod;
        private tblData_TrunkGroupBusyMinutesDataTable tabletblData_TrunkGroupBusyMinutes;
        public tblData_TrunkGroupBusyMinutesDataTable tblData_TrunkGroupBusyMinutes => this.tabletblData_TrunkGroupBusyMinutes;
        private tblData_TrunkPerformanceByPeriodDataTable tabletblData_TrunkPerformanceByPeriod;
        public tblData_TrunkPerformanceByPeriodDataTable tblData_TrunkPerformanceByPeriod => this.tabletblData_TrunkPerformanceByPeriod;
        private tblData_TrafficAnalysis_AttendantDataTable tabletblData_TrafficAnalysis_Attendant;
        public tblData_TrafficAnalysis_AttendantDataTable tblData_TrafficAnalysis_Attendant => this.tabletblData_TrafficAnalysis_Attendant;
        private tblData_TrafficAnalysis_AttendantConsoleDataTable tabletblData_TrafficAnalysis_AttendantConsole;
        public tblData_TrafficAnalysis_AttendantConsoleDataTable tblData_TrafficAnalysis_AttendantConsole => this.tabletblData_TrafficAnalysis_AttendantConsole;
        private tblData_TrafficAnalysis_AttendantGroupDataTable tabletblData_TrafficAnalysis_AttendantGroup;
        public tblData_TrafficAnalysis_AttendantGroupDataTable tblData_TrafficAnalysis_AttendantGroup => this.tabletblData_TrafficAnalysis_AttendantGroup;
        private tblData_TrafficAnalysis_DTMFReceiverDataTable tabletblData_TrafficAnalysis_DTMFReceiver;
        public tblData_TrafficAnalysis_DTMFReceiverDataTable tblData_TrafficAnalysis_DTMFReceiver => this.tabletblData_TrafficAnalysis_DTMFReceiver;
        private tblData_TrafficAnalysis_RouteDataTable tabletblData_TrafficAnalysis_Route;
        public tblData_TrafficAnalysis_RouteDataTable tblData_TrafficAnalysis_Route => this.tabletblData_TrafficAnalysis_Route;
        private tblData_TrafficAnalysis_RouteListDataTable tabletblData_TrafficAnalysis_RouteList;
        public tblData_TrafficAnalysis_RouteListDataTable tblData_TrafficAnalysis_RouteList => this.tabletblData_TrafficAnalysis_RouteList;
        private tblData_TrafficAnalysis_RoutePlanDataTable tabletblData_TrafficAnalysis_RoutePlan;
        public tblData_TrafficAnalysis_RoutePlanDataTable tblData_TrafficAnalysis_RoutePlan => this.tabletblData_TrafficAnalysis_RoutePlan;
        private tblData_TrafficAnalysis_TrunkDataTable tabletblData_TrafficAnalysis_Trunk;
        public tblData_TrafficAnalysis_TrunkDataTable tblData_TrafficAnalysis_Trunk => this.tabletblData_TrafficAnalysis_Trunk;
        private tblData_TrafficAnalysis_TrunkGroupDataTable tabletblData_TrafficAnalysis_TrunkGroup;
        public tblData_TrafficAnalysis_TrunkGroupDataTable tblData_TrafficAnalysis_TrunkGroup => this.tabletblData_TrafficAnalysis_TrunkGroup;
        private tblData_AgentPerformanceByPeriodDataTable tabletblData_AgentPerformanceByPeriod;
        public tblData_AgentPerformanceByPeriodDataTable tblData_AgentPerformanceByPeriod => this.tabletblData_AgentPerformanceByPeriod;
        private tblData_AgentByAccountCodeDataTable tabletblData_AgentByAccountCode;
        public tblData_AgentByAccountCodeDataTable tblData_AgentByAccountCode => this.tabletblData_AgentByAccountCode;
        private tblData_AgentByMakeBusyCodeDataTable tabletblData_AgentByMakeBusyCode;
        public tblData_AgentByMakeBusyCodeDataTable tblData_AgentByMakeBusyCode => this.tabletblData_AgentByMakeBusyCode;
        private tblData_CallCosting_TraceDataTable tabletblData_CallCosting_Trace;
        public tblData_CallCosting_TraceDataTable tblData_CallCosting_Trace => this.tabletblData_CallCosting_Trace;
        private tblData_AgentTraceEventsDataTable tabletblData_AgentTraceEvents;
        public tblData_AgentTraceEventsDataTable tblData_AgentTraceEvents => this.tabletblData_AgentTraceEvents;
        private tblData_CallCosting_CostingByPeriodDataTable tabletblData_CallCosting_CostingByPeriod;
        public tblData_CallCosting_CostingByPeriodDataTable tblData_CallCosting_CostingByPeriod => this.tabletblData_CallCosting_CostingByPeriod;
        private tblData_Chat_AgentLogInIntervalDataTable tabletblData_Chat_AgentLogInInterval;
        public tblData_Chat_AgentLogInIntervalDataTable tblData_Chat_AgentLogInInterval => this.tabletblData_Chat_AgentLogInInterval;
        private tblData_Chat_AgentLogInShiftsDataTable tabletblData_Chat_AgentLogInShifts;
        public tblData_Chat_AgentLogInShiftsDataTable tblData_Chat_AgentLogInShifts => this.tabletblData_Chat_AgentLogInShifts;
        private tblData_Chat_QueueIntervalPerformanceDataTable tabletblData_Chat_QueueIntervalPerformance;
        public tblData_Chat_QueueIntervalPerformanceDataTable tblData_Chat_QueueIntervalPerformance => this.tabletblData_Chat_QueueIntervalPerformance;
        private tblData_DeviceByDeviceDataTable tabletblData_DeviceByDevice;
        public tblData_DeviceByDeviceDataTable tblData_DeviceByDevice => this.tabletblData_DeviceByDevice;
        private tblData_DeviceByDNISDataTable tabletblData_DeviceByDNIS;
        public tblData_DeviceByDNISDataTable tblData_DeviceByDNIS => this.tabletblData_DeviceByDNIS;
        private tblData_DeviceByQueueDataTable tabletblData_DeviceByQueue;
        public tblData_DeviceByQueueDataTable tblData_DeviceByQueue => this.tabletblData_DeviceByQueue;
        private tblData_DNISByCallDataTable tabletblData_DNISByCall;
        public tblData_DNISByCallDataTable tblData_DNISByCall => this.tabletblData_DNISByCall;
        private tblData_DNISPerformanceByPeriodDataTable tabletblData_DNISPerformanceByPeriod;
        public tblData_DNISPerformanceByPeriodDataTable tblData_DNISPerformanceByPeriod => this.tabletblData_DNISPerformanceByPeriod;
        private tblData_EMail_AgentsLogInIntervalDataTable tabletblData_EMail_AgentsLogInInterval;
        public tblData_EMail_AgentsLogInIntervalDataTable tblData_EMail_AgentsLogInInterval => this.tabletblData_EMail_AgentsLogInInterval;
        private tblData_EMail_AgentsLogInShiftsDataTable tabletblData_EMail_AgentsLogInShifts;
        public tblData_EMail_AgentsLogInShiftsDataTable tblData_EMail_AgentsLogInShifts => this.tabletblData_EMail_AgentsLogInShifts;
        private tblData_EMail_QueueIntervalPerformanceDataTable tabletblData_EMail_QueueIntervalPerformance;
        public tblData_EMail_QueueIntervalPerformanceDataTable tblData_EMail_QueueIntervalPerformance => this.tabletblData_EMail_QueueIntervalPerformance;
        private tblData_ExtensionByAccountCodeDataTable tabletblData_ExtensionByAccountCode;
        public tblData_ExtensionByAccountCodeDataTable tblData_ExtensionByAccountCode => this.tabletblData_ExtensionByAccountCode;
        private tblData_ExtensionPerformanceByPeriodDataTable tabletblData_ExtensionPerformanceByPeriod;
        public tblData_ExtensionPerformanceByPeriodDataTable tblData_ExtensionPerformanceByPeriod => this.tabletblData_ExtensionPerformanceByPeriod;
        private tblData_Fax_AgentsLogInIntervalDataTable tabletblData_Fax_AgentsLogInInterval;
        public tblData_Fax_AgentsLogInIntervalDataTable tblData_Fax_AgentsLogInInterval => this.tabletblData_Fax_AgentsLogInInterval;
        private tblData_Fax_AgentsLogInShiftsDataTable tabletblData_Fax_AgentsLogInShifts;
        public tblData_Fax_AgentsLogInShiftsDataTable tblData_Fax_AgentsLogInShifts => this.tabletblData_Fax_AgentsLogInShifts;
        private tblData_Fax_QueueIntervalPerformanceDataTable tabletblData_Fax_QueueIntervalPerformance;
        public tblData_Fax_QueueIntervalPerformanceDataTable tblData_Fax_QueueIntervalPerformance => this.tabletblData_Fax_QueueIntervalPerformance;
        private tblData_InboundTraceDataTable tabletblData_InboundTrace;
        public tblData_InboundTraceDataTable tblData_InboundTrace => this.tabletblData_InboundTrace;
        private tblData_IQueue_ExtensionDataTable tabletblData_IQueue_Extension;
        public tblData_IQueue_ExtensionDataTable tblData_IQueue_Extension => this.tabletblData_IQueue_Extension;
        private tblData_IQueue_VoiceMenuDataTable tabletblData_IQueue_VoiceMenu;
        public tblData_IQueue_VoiceMenuDataTable tblData_IQueue_VoiceMenu => this.tabletblData_IQueue_VoiceMenu;
        private tblData_IQueue_VoiceMenuByExitCodeDataTable tabletblData_IQueue_VoiceMenuByExitCode;
        public tblData_IQueue_VoiceMenuByExitCodeDataTable tblData_IQueue_VoiceMenuByExitCode => this.tabletblData_IQueue_VoiceMenuByExitCode;
        private tblData_AgentEventsDataTable tabletblData_AgentEvents;
        public tblData_AgentEventsDataTable tblData_AgentEvents => this.tabletblData_AgentEvents;
        private tblExchange_CaseDataTable tabletblExchange_Case;
        public tblExchange_CaseDataTable tblExchange_Case => this.tabletblExchange_Case;
        private tblExchange_MessageDataTable tabletblExchange_Message;
        public tblExchange_MessageDataTable tblExchange_Message => this.tabletblExchange_Message;
        private tblExchange_MessageAttributesDataTable tabletblExchange_MessageAttributes;
        public tblExchange_MessageAttributesDataTable tblExchange_MessageAttributes => this.tabletblExchange_MessageAttributes;
        private tblExchange_CustomerDataTable tabletblExchange_Customer;
        public tblExchange_CustomerDataTable tblExchange_Customer => this.tabletblExchange_Customer;
        private tbl6125_ActualTimeEventDataDataTable tabletbl6125_ActualTimeEventData;
        public tbl6125_ActualTimeEventDataDataTable tbl6125_ActualTimeEventData => this.tabletbl6125_ActualTimeEventData;
        private tbl6125_OutOfAdherenceDataTable tabletbl6125_OutOfAdherence;
        public tbl6125_OutOfAdherenceDataTable tbl6125_OutOfAdherence => this.tabletbl6125_OutOfAdherence;
        private tbl6125_OutOfAdherenceSummaryDataTable tabletbl6125_OutOfAdherenceSummary;
        public tbl6125_OutOfAdherenceSummaryDataTable tbl6125_OutOfAdherenceSummary => this.tabletbl6125_OutOfAdherenceSummary;
        private DataRelation relationFK_tblExchange_Message_tblExchange_Case;
        private void InitClass() {
            this.DataSetName = "DSVersion4"; this.Namespace = "http://tempuri.org/DSVersion4.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tabletblData_QueueSpectrumByPeriod = new tblData_QueueSpectrumByPeriodDataTable());
            base.Tables.Add(this.tabletblData_OutboundTrace = new tblData_OutboundTraceDataTable());
            base.Tables.Add(this.tabletblData_QueueAbandonByANI = new tblData_QueueAbandonByANIDataTable());
            base.Tables.Add(this.tabletblData_QueuePerformanceByPeriod = new tblData_QueuePerformanceByPeriodDataTable());
            base.Tables.Add(this.tabletblData_TrunkGroupBusyMinutes = new tblData_TrunkGroupBusyMinutesDataTable());
            base.Tables.Add(this.tabletblData_TrunkPerformanceByPeriod = new tblData_TrunkPerformanceByPeriodDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_Attendant = new tblData_TrafficAnalysis_AttendantDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_AttendantConsole = new tblData_TrafficAnalysis_AttendantConsoleDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_AttendantGroup = new tblData_TrafficAnalysis_AttendantGroupDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_DTMFReceiver = new tblData_TrafficAnalysis_DTMFReceiverDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_Route = new tblData_TrafficAnalysis_RouteDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_RouteList = new tblData_TrafficAnalysis_RouteListDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_RoutePlan = new tblData_TrafficAnalysis_RoutePlanDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_Trunk = new tblData_TrafficAnalysis_TrunkDataTable());
            base.Tables.Add(this.tabletblData_TrafficAnalysis_TrunkGroup = new tblData_TrafficAnalysis_TrunkGroupDataTable());
            base.Tables.Add(this.tabletblData_AgentPerformanceByPeriod = new tblData_AgentPerformanceByPeriodDataTable());
            base.Tables.Add(this.tabletblData_AgentByAccountCode = new tblData_AgentByAccountCodeDataTable());
            base.Tables.Add(this.tabletblData_AgentByMakeBusyCode = new tblData_AgentByMakeBusyCodeDataTable());
            base.Tables.Add(this.tabletblData_CallCosting_Trace = new tblData_CallCosting_TraceDataTable());
            base.Tables.Add(this.tabletblData_AgentTraceEvents = new tblData_AgentTraceEventsDataTable());
            base.Tables.Add(this.tabletblData_CallCosting_CostingByPeriod = new tblData_CallCosting_CostingByPeriodDataTable());
            base.Tables.Add(this.tabletblData_Chat_AgentLogInInterval = new tblData_Chat_AgentLogInIntervalDataTable());
            base.Tables.Add(this.tabletblData_Chat_AgentLogInShifts = new tblData_Chat_AgentLogInShiftsDataTable());
            base.Tables.Add(this.tabletblData_Chat_QueueIntervalPerformance = new tblData_Chat_QueueIntervalPerformanceDataTable());
            base.Tables.Add(this.tabletblData_DeviceByDevice = new tblData_DeviceByDeviceDataTable());
            base.Tables.Add(this.tabletblData_DeviceByDNIS = new tblData_DeviceByDNISDataTable());
            base.Tables.Add(this.tabletblData_DeviceByQueue = new tblData_DeviceByQueueDataTable());
            base.Tables.Add(this.tabletblData_DNISByCall = new tblData_DNISByCallDataTable());
            base.Tables.Add(this.tabletblData_DNISPerformanceByPeriod = new tblData_DNISPerformanceByPeriodDataTable());
            base.Tables.Add(this.tabletblData_EMail_AgentsLogInInterval = new tblData_EMail_AgentsLogInIntervalDataTable());
            base.Tables.Add(this.tabletblData_EMail_AgentsLogInShifts = new tblData_EMail_AgentsLogInShiftsDataTable());
            base.Tables.Add(this.tabletblData_EMail_QueueIntervalPerformance = new tblData_EMail_QueueIntervalPerformanceDataTable());
            base.Tables.Add(this.tabletblData_ExtensionByAccountCode = new tblData_ExtensionByAccountCodeDataTable());
            base.Tables.Add(this.tabletblData_ExtensionPerformanceByPeriod = new tblData_ExtensionPerformanceByPeriodDataTable());
            base.Tables.Add(this.tabletblData_Fax_AgentsLogInInterval = new tblData_Fax_AgentsLogInIntervalDataTable());
            base.Tables.Add(this.tabletblData_Fax_AgentsLogInShifts = new tblData_Fax_AgentsLogInShiftsDataTable());
            base.Tables.Add(this.tabletblData_Fax_QueueIntervalPerformance = new tblData_Fax_QueueIntervalPerformanceDataTable());
            base.Tables.Add(this.tabletblData_InboundTrace = new tblData_InboundTraceDataTable());
            base.Tables.Add(this.tabletblData_IQueue_Extension = new tblData_IQueue_ExtensionDataTable());
            base.Tables.Add(this.tabletblData_IQueue_VoiceMenu = new tblData_IQueue_VoiceMenuDataTable());
            base.Tables.Add(this.tabletblData_IQueue_VoiceMenuByExitCode = new tblData_IQueue_VoiceMenuByExitCodeDataTable());
            base.Tables.Add(this.tabletblData_AgentEvents = new tblData_AgentEventsDataTable());
            base.Tables.Add(this.tabletblExchange_Case = new tblExchange_CaseDataTable());
            base.Tables.Add(this.tabletblExchange_Message = new tblExchange_MessageDataTable());
            base.Tables.Add(this.tabletblExchange_MessageAttributes = new tblExchange_MessageAttributesDataTable());
            base.Tables.Add(this.tabletblExchange_Customer = new tblExchange_CustomerDataTable());
            base.Tables.Add(this.tabletbl6125_ActualTimeEventData = new tbl6125_ActualTimeEventDataDataTable());
            base.Tables.Add(this.tabletbl6125_OutOfAdherence = new tbl6125_OutOfAdherenceDataTable());
            base.Tables.Add(this.tabletbl6125_OutOfAdherenceSummary = new tbl6125_OutOfAdherenceSummaryDataTable());
        }
        public DSVersion4() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
