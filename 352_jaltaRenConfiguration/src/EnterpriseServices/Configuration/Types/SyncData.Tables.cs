// The typed tables, rows and row events of SyncData that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class SyncData {
        public partial class SynchronizationParametersDataTable : DSYourSite.DSYourSiteTable<SynchronizationParametersRow> {
            public SynchronizationParametersDataTable() : base("SynchronizationParameters") { }
            internal SynchronizationParametersDataTable(DataTable table) : base(table) { }
            public SynchronizationParametersRow NewSynchronizationParametersRow() => (SynchronizationParametersRow)NewRow();
            public void AddSynchronizationParametersRow(SynchronizationParametersRow row) => Rows.Add(row);
            public void RemoveSynchronizationParametersRow(SynchronizationParametersRow row) => Rows.Remove(row);
        }
        public partial class SynchronizationParametersRow : DataRow {
            private SynchronizationParametersDataTable tableSynchronizationParameters;
            internal SynchronizationParametersRow(DataRowBuilder rb) : base(rb) { this.tableSynchronizationParameters = (SynchronizationParametersDataTable)this.Table; }
        }
        public partial class SynchronizationSummaryDataTable : DSYourSite.DSYourSiteTable<SynchronizationSummaryRow> {
            public SynchronizationSummaryDataTable() : base("SynchronizationSummary") { }
            internal SynchronizationSummaryDataTable(DataTable table) : base(table) { }
            public SynchronizationSummaryRow NewSynchronizationSummaryRow() => (SynchronizationSummaryRow)NewRow();
            public void AddSynchronizationSummaryRow(SynchronizationSummaryRow row) => Rows.Add(row);
            public void RemoveSynchronizationSummaryRow(SynchronizationSummaryRow row) => Rows.Remove(row);
        }
        public partial class SynchronizationSummaryRow : DataRow {
            private SynchronizationSummaryDataTable tableSynchronizationSummary;
            internal SynchronizationSummaryRow(DataRowBuilder rb) : base(rb) { this.tableSynchronizationSummary = (SynchronizationSummaryDataTable)this.Table; }
        }
        public partial class WarningsSummaryDataTable : DSYourSite.DSYourSiteTable<WarningsSummaryRow> {
            public WarningsSummaryDataTable() : base("WarningsSummary") { }
            internal WarningsSummaryDataTable(DataTable table) : base(table) { }
            public WarningsSummaryRow NewWarningsSummaryRow() => (WarningsSummaryRow)NewRow();
            public void AddWarningsSummaryRow(WarningsSummaryRow row) => Rows.Add(row);
            public void RemoveWarningsSummaryRow(WarningsSummaryRow row) => Rows.Remove(row);
        }
        public partial class WarningsSummaryRow : DataRow {
            private WarningsSummaryDataTable tableWarningsSummary;
            internal WarningsSummaryRow(DataRowBuilder rb) : base(rb) { this.tableWarningsSummary = (WarningsSummaryDataTable)this.Table; }
        }
        public partial class LicensingSummaryDataTable : DSYourSite.DSYourSiteTable<LicensingSummaryRow> {
            public LicensingSummaryDataTable() : base("LicensingSummary") { }
            internal LicensingSummaryDataTable(DataTable table) : base(table) { }
            public LicensingSummaryRow NewLicensingSummaryRow() => (LicensingSummaryRow)NewRow();
            public void AddLicensingSummaryRow(LicensingSummaryRow row) => Rows.Add(row);
            public void RemoveLicensingSummaryRow(LicensingSummaryRow row) => Rows.Remove(row);
        }
        public partial class LicensingSummaryRow : DataRow {
            private LicensingSummaryDataTable tableLicensingSummary;
            internal LicensingSummaryRow(DataRowBuilder rb) : base(rb) { this.tableLicensingSummary = (LicensingSummaryDataTable)this.Table; }
        }
        public partial class AgentDataTable : DSYourSite.DSYourSiteTable<AgentRow> {
            public AgentDataTable() : base("Agent") { }
            internal AgentDataTable(DataTable table) : base(table) { }
            public AgentRow NewAgentRow() => (AgentRow)NewRow();
            public void AddAgentRow(AgentRow row) => Rows.Add(row);
            public void RemoveAgentRow(AgentRow row) => Rows.Remove(row);
        }
        public partial class AgentRow : DataRow {
            private AgentDataTable tableAgent;
            internal AgentRow(DataRowBuilder rb) : base(rb) { this.tableAgent = (AgentDataTable)this.Table; }
        }
        public partial class EmployeeDataTable : DSYourSite.DSYourSiteTable<EmployeeRow> {
            public EmployeeDataTable() : base("Employee") { }
            internal EmployeeDataTable(DataTable table) : base(table) { }
            public EmployeeRow NewEmployeeRow() => (EmployeeRow)NewRow();
            public void AddEmployeeRow(EmployeeRow row) => Rows.Add(row);
            public void RemoveEmployeeRow(EmployeeRow row) => Rows.Remove(row);
        }
        public partial class EmployeeRow : DataRow {
            private EmployeeDataTable tableEmployee;
            internal EmployeeRow(DataRowBuilder rb) : base(rb) { this.tableEmployee = (EmployeeDataTable)this.Table; }
        }
        public partial class QueueDataTable : DSYourSite.DSYourSiteTable<QueueRow> {
            public QueueDataTable() : base("Queue") { }
            internal QueueDataTable(DataTable table) : base(table) { }
            public QueueRow NewQueueRow() => (QueueRow)NewRow();
            public void AddQueueRow(QueueRow row) => Rows.Add(row);
            public void RemoveQueueRow(QueueRow row) => Rows.Remove(row);
        }
        public partial class QueueRow : DataRow {
            private QueueDataTable tableQueue;
            internal QueueRow(DataRowBuilder rb) : base(rb) { this.tableQueue = (QueueDataTable)this.Table; }
        }
        public partial class AgentGroupDataTable : DSYourSite.DSYourSiteTable<AgentGroupRow> {
            public AgentGroupDataTable() : base("AgentGroup") { }
            internal AgentGroupDataTable(DataTable table) : base(table) { }
            public AgentGroupRow NewAgentGroupRow() => (AgentGroupRow)NewRow();
            public void AddAgentGroupRow(AgentGroupRow row) => Rows.Add(row);
            public void RemoveAgentGroupRow(AgentGroupRow row) => Rows.Remove(row);
        }
        public partial class AgentGroupRow : DataRow {
            private AgentGroupDataTable tableAgentGroup;
            internal AgentGroupRow(DataRowBuilder rb) : base(rb) { this.tableAgentGroup = (AgentGroupDataTable)this.Table; }
        }
        public partial class ExtensionDataTable : DSYourSite.DSYourSiteTable<ExtensionRow> {
            public ExtensionDataTable() : base("Extension") { }
            internal ExtensionDataTable(DataTable table) : base(table) { }
            public ExtensionRow NewExtensionRow() => (ExtensionRow)NewRow();
            public void AddExtensionRow(ExtensionRow row) => Rows.Add(row);
            public void RemoveExtensionRow(ExtensionRow row) => Rows.Remove(row);
        }
        public partial class ExtensionRow : DataRow {
            private ExtensionDataTable tableExtension;
            internal ExtensionRow(DataRowBuilder rb) : base(rb) { this.tableExtension = (ExtensionDataTable)this.Table; }
        }
        public partial class TrunkDataTable : DSYourSite.DSYourSiteTable<TrunkRow> {
            public TrunkDataTable() : base("Trunk") { }
            internal TrunkDataTable(DataTable table) : base(table) { }
            public TrunkRow NewTrunkRow() => (TrunkRow)NewRow();
            public void AddTrunkRow(TrunkRow row) => Rows.Add(row);
            public void RemoveTrunkRow(TrunkRow row) => Rows.Remove(row);
        }
        public partial class TrunkRow : DataRow {
            private TrunkDataTable tableTrunk;
            internal TrunkRow(DataRowBuilder rb) : base(rb) { this.tableTrunk = (TrunkDataTable)this.Table; }
        }
        public partial class AgentToAgentGroupAssociationDataTable : DSYourSite.DSYourSiteTable<AgentToAgentGroupAssociationRow> {
            public AgentToAgentGroupAssociationDataTable() : base("AgentToAgentGroupAssociation") { }
            internal AgentToAgentGroupAssociationDataTable(DataTable table) : base(table) { }
            public AgentToAgentGroupAssociationRow NewAgentToAgentGroupAssociationRow() => (AgentToAgentGroupAssociationRow)NewRow();
            public void AddAgentToAgentGroupAssociationRow(AgentToAgentGroupAssociationRow row) => Rows.Add(row);
            public void RemoveAgentToAgentGroupAssociationRow(AgentToAgentGroupAssociationRow row) => Rows.Remove(row);
        }
        public partial class AgentToAgentGroupAssociationRow : DataRow {
            private AgentToAgentGroupAssociationDataTable tableAgentToAgentGroupAssociation;
            internal AgentToAgentGroupAssociationRow(DataRowBuilder rb) : base(rb) { this.tableAgentToAgentGroupAssociation = (AgentToAgentGroupAssociationDataTable)this.Table; }
        }
        public partial class AgentGroupToQueueAssociationDataTable : DSYourSite.DSYourSiteTable<AgentGroupToQueueAssociationRow> {
            public AgentGroupToQueueAssociationDataTable() : base("AgentGroupToQueueAssociation") { }
            internal AgentGroupToQueueAssociationDataTable(DataTable table) : base(table) { }
            public AgentGroupToQueueAssociationRow NewAgentGroupToQueueAssociationRow() => (AgentGroupToQueueAssociationRow)NewRow();
            public void AddAgentGroupToQueueAssociationRow(AgentGroupToQueueAssociationRow row) => Rows.Add(row);
            public void RemoveAgentGroupToQueueAssociationRow(AgentGroupToQueueAssociationRow row) => Rows.Remove(row);
        }
        public partial class AgentGroupToQueueAssociationRow : DataRow {
            private AgentGroupToQueueAssociationDataTable tableAgentGroupToQueueAssociation;
            internal AgentGroupToQueueAssociationRow(DataRowBuilder rb) : base(rb) { this.tableAgentGroupToQueueAssociation = (AgentGroupToQueueAssociationDataTable)this.Table; }
        }
        public partial class WarningDetailDataTable : DSYourSite.DSYourSiteTable<WarningDetailRow> {
            public WarningDetailDataTable() : base("WarningDetail") { }
            internal WarningDetailDataTable(DataTable table) : base(table) { }
            public WarningDetailRow NewWarningDetailRow() => (WarningDetailRow)NewRow();
            public void AddWarningDetailRow(WarningDetailRow row) => Rows.Add(row);
            public void RemoveWarningDetailRow(WarningDetailRow row) => Rows.Remove(row);
        }
        public partial class WarningDetailRow : DataRow {
            private WarningDetailDataTable tableWarningDetail;
            internal WarningDetailRow(DataRowBuilder rb) : base(rb) { this.tableWarningDetail = (WarningDetailDataTable)this.Table; }
        }
        public partial class ReportDetailsDataTable : DSYourSite.DSYourSiteTable<ReportDetailsRow> {
            public ReportDetailsDataTable() : base("ReportDetails") { }
            internal ReportDetailsDataTable(DataTable table) : base(table) { }
            public ReportDetailsRow NewReportDetailsRow() => (ReportDetailsRow)NewRow();
            public void AddReportDetailsRow(ReportDetailsRow row) => Rows.Add(row);
            public void RemoveReportDetailsRow(ReportDetailsRow row) => Rows.Remove(row);
        }
        public partial class ReportDetailsRow : DataRow {
            private ReportDetailsDataTable tableReportDetails;
            internal ReportDetailsRow(DataRowBuilder rb) : base(rb) { this.tableReportDetails = (ReportDetailsDataTable)this.Table; }
        }
        public partial class NodesDataTable : DSYourSite.DSYourSiteTable<NodesRow> {
            public NodesDataTable() : base("Nodes") { }
            internal NodesDataTable(DataTable table) : base(table) { }
            public NodesRow NewNodesRow() => (NodesRow)NewRow();
            public void AddNodesRow(NodesRow row) => Rows.Add(row);
            public void RemoveNodesRow(NodesRow row) => Rows.Remove(row);
        }
        public partial class NodesRow : DataRow {
            private NodesDataTable tableNodes;
            internal NodesRow(DataRowBuilder rb) : base(rb) { this.tableNodes = (NodesDataTable)this.Table; }
        }
        public partial class WarningTypeDataTable : DSYourSite.DSYourSiteTable<WarningTypeRow> {
            public WarningTypeDataTable() : base("WarningType") { }
            internal WarningTypeDataTable(DataTable table) : base(table) { }
            public WarningTypeRow NewWarningTypeRow() => (WarningTypeRow)NewRow();
            public void AddWarningTypeRow(WarningTypeRow row) => Rows.Add(row);
            public void RemoveWarningTypeRow(WarningTypeRow row) => Rows.Remove(row);
        }
        public partial class WarningTypeRow : DataRow {
            private WarningTypeDataTable tableWarningType;
            internal WarningTypeRow(DataRowBuilder rb) : base(rb) { this.tableWarningType = (WarningTypeDataTable)this.Table; }
        }
        public partial class SystemLevelViolationsDataTable : DSYourSite.DSYourSiteTable<SystemLevelViolationsRow> {
            public SystemLevelViolationsDataTable() : base("SystemLevelViolations") { }
            internal SystemLevelViolationsDataTable(DataTable table) : base(table) { }
            public SystemLevelViolationsRow NewSystemLevelViolationsRow() => (SystemLevelViolationsRow)NewRow();
            public void AddSystemLevelViolationsRow(SystemLevelViolationsRow row) => Rows.Add(row);
            public void RemoveSystemLevelViolationsRow(SystemLevelViolationsRow row) => Rows.Remove(row);
        }
        public partial class SystemLevelViolationsRow : DataRow {
            private SystemLevelViolationsDataTable tableSystemLevelViolations;
            internal SystemLevelViolationsRow(DataRowBuilder rb) : base(rb) { this.tableSystemLevelViolations = (SystemLevelViolationsDataTable)this.Table; }
        }
        public partial class SystemLevelRuleViewsDataTable : DSYourSite.DSYourSiteTable<SystemLevelRuleViewsRow> {
            public SystemLevelRuleViewsDataTable() : base("SystemLevelRuleViews") { }
            internal SystemLevelRuleViewsDataTable(DataTable table) : base(table) { }
            public SystemLevelRuleViewsRow NewSystemLevelRuleViewsRow() => (SystemLevelRuleViewsRow)NewRow();
            public void AddSystemLevelRuleViewsRow(SystemLevelRuleViewsRow row) => Rows.Add(row);
            public void RemoveSystemLevelRuleViewsRow(SystemLevelRuleViewsRow row) => Rows.Remove(row);
        }
        public partial class SystemLevelRuleViewsRow : DataRow {
            private SystemLevelRuleViewsDataTable tableSystemLevelRuleViews;
            internal SystemLevelRuleViewsRow(DataRowBuilder rb) : base(rb) { this.tableSystemLevelRuleViews = (SystemLevelRuleViewsDataTable)this.Table; }
        }
        public partial class DeviceLevelRuleViewsDataTable : DSYourSite.DSYourSiteTable<DeviceLevelRuleViewsRow> {
            public DeviceLevelRuleViewsDataTable() : base("DeviceLevelRuleViews") { }
            internal DeviceLevelRuleViewsDataTable(DataTable table) : base(table) { }
            public DeviceLevelRuleViewsRow NewDeviceLevelRuleViewsRow() => (DeviceLevelRuleViewsRow)NewRow();
            public void AddDeviceLevelRuleViewsRow(DeviceLevelRuleViewsRow row) => Rows.Add(row);
            public void RemoveDeviceLevelRuleViewsRow(DeviceLevelRuleViewsRow row) => Rows.Remove(row);
        }
        public partial class DeviceLevelRuleViewsRow : DataRow {
            private DeviceLevelRuleViewsDataTable tableDeviceLevelRuleViews;
            internal DeviceLevelRuleViewsRow(DataRowBuilder rb) : base(rb) { this.tableDeviceLevelRuleViews = (DeviceLevelRuleViewsDataTable)this.Table; }
        }
        public partial class DeviceLevelViolationsDataTable : DSYourSite.DSYourSiteTable<DeviceLevelViolationsRow> {
            public DeviceLevelViolationsDataTable() : base("DeviceLevelViolations") { }
            internal DeviceLevelViolationsDataTable(DataTable table) : base(table) { }
            public DeviceLevelViolationsRow NewDeviceLevelViolationsRow() => (DeviceLevelViolationsRow)NewRow();
            public void AddDeviceLevelViolationsRow(DeviceLevelViolationsRow row) => Rows.Add(row);
            public void RemoveDeviceLevelViolationsRow(DeviceLevelViolationsRow row) => Rows.Remove(row);
        }
        public partial class DeviceLevelViolationsRow : DataRow {
            private DeviceLevelViolationsDataTable tableDeviceLevelViolations;
            internal DeviceLevelViolationsRow(DataRowBuilder rb) : base(rb) { this.tableDeviceLevelViolations = (DeviceLevelViolationsDataTable)this.Table; }
        }
        public partial class DeviceLevelRulesDataTable : DSYourSite.DSYourSiteTable<DeviceLevelRulesRow> {
            public DeviceLevelRulesDataTable() : base("DeviceLevelRules") { }
            internal DeviceLevelRulesDataTable(DataTable table) : base(table) { }
            public DeviceLevelRulesRow NewDeviceLevelRulesRow() => (DeviceLevelRulesRow)NewRow();
            public void AddDeviceLevelRulesRow(DeviceLevelRulesRow row) => Rows.Add(row);
            public void RemoveDeviceLevelRulesRow(DeviceLevelRulesRow row) => Rows.Remove(row);
        }
        public partial class DeviceLevelRulesRow : DataRow {
            private DeviceLevelRulesDataTable tableDeviceLevelRules;
            internal DeviceLevelRulesRow(DataRowBuilder rb) : base(rb) { this.tableDeviceLevelRules = (DeviceLevelRulesDataTable)this.Table; }
        }
        public partial class SystemLevelRulesDataTable : DSYourSite.DSYourSiteTable<SystemLevelRulesRow> {
            public SystemLevelRulesDataTable() : base("SystemLevelRules") { }
            internal SystemLevelRulesDataTable(DataTable table) : base(table) { }
            public SystemLevelRulesRow NewSystemLevelRulesRow() => (SystemLevelRulesRow)NewRow();
            public void AddSystemLevelRulesRow(SystemLevelRulesRow row) => Rows.Add(row);
            public void RemoveSystemLevelRulesRow(SystemLevelRulesRow row) => Rows.Remove(row);
        }
        public partial class SystemLevelRulesRow : DataRow {
            private SystemLevelRulesDataTable tableSystemLevelRules;
            internal SystemLevelRulesRow(DataRowBuilder rb) : base(rb) { this.tableSystemLevelRules = (SystemLevelRulesDataTable)this.Table; }
        }
        public partial class EmployeeSummaryDataTable : DSYourSite.DSYourSiteTable<EmployeeSummaryRow> {
            public EmployeeSummaryDataTable() : base("EmployeeSummary") { }
            internal EmployeeSummaryDataTable(DataTable table) : base(table) { }
            public EmployeeSummaryRow NewEmployeeSummaryRow() => (EmployeeSummaryRow)NewRow();
            public void AddEmployeeSummaryRow(EmployeeSummaryRow row) => Rows.Add(row);
            public void RemoveEmployeeSummaryRow(EmployeeSummaryRow row) => Rows.Remove(row);
        }
        public partial class EmployeeSummaryRow : DataRow {
            private EmployeeSummaryDataTable tableEmployeeSummary;
            internal EmployeeSummaryRow(DataRowBuilder rb) : base(rb) { this.tableEmployeeSummary = (EmployeeSummaryDataTable)this.Table; }
        }
        public partial class ReportErrorsDataTable : DSYourSite.DSYourSiteTable<ReportErrorsRow> {
            public ReportErrorsDataTable() : base("ReportErrors") { }
            internal ReportErrorsDataTable(DataTable table) : base(table) { }
            public ReportErrorsRow NewReportErrorsRow() => (ReportErrorsRow)NewRow();
            public void AddReportErrorsRow(ReportErrorsRow row) => Rows.Add(row);
            public void RemoveReportErrorsRow(ReportErrorsRow row) => Rows.Remove(row);
        }
        public partial class ReportErrorsRow : DataRow {
            private ReportErrorsDataTable tableReportErrors;
            internal ReportErrorsRow(DataRowBuilder rb) : base(rb) { this.tableReportErrors = (ReportErrorsDataTable)this.Table; }
        }
        public partial class ReportWarningsDataTable : DSYourSite.DSYourSiteTable<ReportWarningsRow> {
            public ReportWarningsDataTable() : base("ReportWarnings") { }
            internal ReportWarningsDataTable(DataTable table) : base(table) { }
            public ReportWarningsRow NewReportWarningsRow() => (ReportWarningsRow)NewRow();
            public void AddReportWarningsRow(ReportWarningsRow row) => Rows.Add(row);
            public void RemoveReportWarningsRow(ReportWarningsRow row) => Rows.Remove(row);
        }
        public partial class ReportWarningsRow : DataRow {
            private ReportWarningsDataTable tableReportWarnings;
            internal ReportWarningsRow(DataRowBuilder rb) : base(rb) { this.tableReportWarnings = (ReportWarningsDataTable)this.Table; }
        }
        public partial class ClassOfServiceDataTable : DSYourSite.DSYourSiteTable<ClassOfServiceRow> {
            public ClassOfServiceDataTable() : base("ClassOfService") { }
            internal ClassOfServiceDataTable(DataTable table) : base(table) { }
            public ClassOfServiceRow NewClassOfServiceRow() => (ClassOfServiceRow)NewRow();
            public void AddClassOfServiceRow(ClassOfServiceRow row) => Rows.Add(row);
            public void RemoveClassOfServiceRow(ClassOfServiceRow row) => Rows.Remove(row);
        }
        public partial class ClassOfServiceRow : DataRow {
            private ClassOfServiceDataTable tableClassOfService;
            internal ClassOfServiceRow(DataRowBuilder rb) : base(rb) { this.tableClassOfService = (ClassOfServiceDataTable)this.Table; }
        }
        public partial class ClassOfRestrictionDataTable : DSYourSite.DSYourSiteTable<ClassOfRestrictionRow> {
            public ClassOfRestrictionDataTable() : base("ClassOfRestriction") { }
            internal ClassOfRestrictionDataTable(DataTable table) : base(table) { }
            public ClassOfRestrictionRow NewClassOfRestrictionRow() => (ClassOfRestrictionRow)NewRow();
            public void AddClassOfRestrictionRow(ClassOfRestrictionRow row) => Rows.Add(row);
            public void RemoveClassOfRestrictionRow(ClassOfRestrictionRow row) => Rows.Remove(row);
        }
        public partial class ClassOfRestrictionRow : DataRow {
            private ClassOfRestrictionDataTable tableClassOfRestriction;
            internal ClassOfRestrictionRow(DataRowBuilder rb) : base(rb) { this.tableClassOfRestriction = (ClassOfRestrictionDataTable)this.Table; }
        }
        public partial class SystemOptionsDataTable : DSYourSite.DSYourSiteTable<SystemOptionsRow> {
            public SystemOptionsDataTable() : base("SystemOptions") { }
            internal SystemOptionsDataTable(DataTable table) : base(table) { }
            public SystemOptionsRow NewSystemOptionsRow() => (SystemOptionsRow)NewRow();
            public void AddSystemOptionsRow(SystemOptionsRow row) => Rows.Add(row);
            public void RemoveSystemOptionsRow(SystemOptionsRow row) => Rows.Remove(row);
        }
        public partial class SystemOptionsRow : DataRow {
            private SystemOptionsDataTable tableSystemOptions;
            internal SystemOptionsRow(DataRowBuilder rb) : base(rb) { this.tableSystemOptions = (SystemOptionsDataTable)this.Table; }
        }
        public partial class tblConfig_SMDRDataTable : DSYourSite.DSYourSiteTable<tblConfig_SMDRRow> {
            public tblConfig_SMDRDataTable() : base("tblConfig_SMDR") { }
            internal tblConfig_SMDRDataTable(DataTable table) : base(table) { }
            public tblConfig_SMDRRow NewtblConfig_SMDRRow() => (tblConfig_SMDRRow)NewRow();
            public void AddtblConfig_SMDRRow(tblConfig_SMDRRow row) => Rows.Add(row);
            public void RemovetblConfig_SMDRRow(tblConfig_SMDRRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_SMDRRow : DataRow {
            private tblConfig_SMDRDataTable tabletblConfig_SMDR;
            internal tblConfig_SMDRRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_SMDR = (tblConfig_SMDRDataTable)this.Table; }
        }
        public partial class tblConfig_PortsDataTable : DSYourSite.DSYourSiteTable<tblConfig_PortsRow> {
            public tblConfig_PortsDataTable() : base("tblConfig_Ports") { }
            internal tblConfig_PortsDataTable(DataTable table) : base(table) { }
            public tblConfig_PortsRow NewtblConfig_PortsRow() => (tblConfig_PortsRow)NewRow();
            public void AddtblConfig_PortsRow(tblConfig_PortsRow row) => Rows.Add(row);
            public void RemovetblConfig_PortsRow(tblConfig_PortsRow row) => Rows.Remove(row);
        }
        public partial class tblConfig_PortsRow : DataRow {
            private tblConfig_PortsDataTable tabletblConfig_Ports;
            internal tblConfig_PortsRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Ports = (tblConfig_PortsDataTable)this.Table; }
        }
        public partial class TrunkGroupDataTable : DSYourSite.DSYourSiteTable<TrunkGroupRow> {
            public TrunkGroupDataTable() : base("TrunkGroup") { }
            internal TrunkGroupDataTable(DataTable table) : base(table) { }
            public TrunkGroupRow NewTrunkGroupRow() => (TrunkGroupRow)NewRow();
            public void AddTrunkGroupRow(TrunkGroupRow row) => Rows.Add(row);
            public void RemoveTrunkGroupRow(TrunkGroupRow row) => Rows.Remove(row);
        }
        public partial class TrunkGroupRow : DataRow {
            private TrunkGroupDataTable tableTrunkGroup;
            internal TrunkGroupRow(DataRowBuilder rb) : base(rb) { this.tableTrunkGroup = (TrunkGroupDataTable)this.Table; }
        }
        public partial class TrunkGroupMemberDataTable : DSYourSite.DSYourSiteTable<TrunkGroupMemberRow> {
            public TrunkGroupMemberDataTable() : base("TrunkGroupMember") { }
            internal TrunkGroupMemberDataTable(DataTable table) : base(table) { }
            public TrunkGroupMemberRow NewTrunkGroupMemberRow() => (TrunkGroupMemberRow)NewRow();
            public void AddTrunkGroupMemberRow(TrunkGroupMemberRow row) => Rows.Add(row);
            public void RemoveTrunkGroupMemberRow(TrunkGroupMemberRow row) => Rows.Remove(row);
        }
        public partial class TrunkGroupMemberRow : DataRow {
            private TrunkGroupMemberDataTable tableTrunkGroupMember;
            internal TrunkGroupMemberRow(DataRowBuilder rb) : base(rb) { this.tableTrunkGroupMember = (TrunkGroupMemberDataTable)this.Table; }
        }
        private SynchronizationParametersDataTable tableSynchronizationParameters;
        public SynchronizationParametersDataTable SynchronizationParameters => this.tableSynchronizationParameters;
        private SynchronizationSummaryDataTable tableSynchronizationSummary;
        public SynchronizationSummaryDataTable SynchronizationSummary => this.tableSynchronizationSummary;
        private WarningsSummaryDataTable tableWarningsSummary;
        public WarningsSummaryDataTable WarningsSummary => this.tableWarningsSummary;
        private LicensingSummaryDataTable tableLicensingSummary;
        public LicensingSummaryDataTable LicensingSummary => this.tableLicensingSummary;
        private AgentDataTable tableAgent;
        public AgentDataTable Agent => this.tableAgent;
        private EmployeeDataTable tableEmployee;
        public EmployeeDataTable Employee => this.tableEmployee;
        private QueueDataTable tableQueue;
        public QueueDataTable Queue => this.tableQueue;
        private AgentGroupDataTable tableAgentGroup;
        public AgentGroupDataTable AgentGroup => this.tableAgentGroup;
        private ExtensionDataTable tableExtension;
        public ExtensionDataTable Extension => this.tableExtension;
        private TrunkDataTable tableTrunk;
        public TrunkDataTable Trunk => this.tableTrunk;
        private AgentToAgentGroupAssociationDataTable tableAgentToAgentGroupAssociation;
        public AgentToAgentGroupAssociationDataTable AgentToAgentGroupAssociation => this.tableAgentToAgentGroupAssociation;
        private AgentGroupToQueueAssociationDataTable tableAgentGroupToQueueAssociation;
        public AgentGroupToQueueAssociationDataTable AgentGroupToQueueAssociation => this.tableAgentGroupToQueueAssociation;
        private WarningDetailDataTable tableWarningDetail;
        public WarningDetailDataTable WarningDetail => this.tableWarningDetail;
        private ReportDetailsDataTable tableReportDetails;
        public ReportDetailsDataTable ReportDetails => this.tableReportDetails;
        private NodesDataTable tableNodes;
        public NodesDataTable Nodes => this.tableNodes;
        private WarningTypeDataTable tableWarningType;
        public WarningTypeDataTable WarningType => this.tableWarningType;
        private SystemLevelViolationsDataTable tableSystemLevelViolations;
        public SystemLevelViolationsDataTable SystemLevelViolations => this.tableSystemLevelViolations;
        private SystemLevelRuleViewsDataTable tableSystemLevelRuleViews;
        public SystemLevelRuleViewsDataTable SystemLevelRuleViews => this.tableSystemLevelRuleViews;
        private DeviceLevelRuleViewsDataTable tableDeviceLevelRuleViews;
        public DeviceLevelRuleViewsDataTable DeviceLevelRuleViews => this.tableDeviceLevelRuleViews;
        private DeviceLevelViolationsDataTable tableDeviceLevelViolations;
        public DeviceLevelViolationsDataTable DeviceLevelViolations => this.tableDeviceLevelViolations;
        private DeviceLevelRulesDataTable tableDeviceLevelRules;
        public DeviceLevelRulesDataTable DeviceLevelRules => this.tableDeviceLevelRules;
        private SystemLevelRulesDataTable tableSystemLevelRules;
        public SystemLevelRulesDataTable SystemLevelRules => this.tableSystemLevelRules;
        private EmployeeSummaryDataTable tableEmployeeSummary;
        public EmployeeSummaryDataTable EmployeeSummary => this.tableEmployeeSummary;
        private ReportErrorsDataTable tableReportErrors;
        public ReportErrorsDataTable ReportErrors => this.tableReportErrors;
        private ReportWarningsDataTable tableReportWarnings;
        public ReportWarningsDataTable ReportWarnings => this.tableReportWarnings;
        private ClassOfServiceDataTable tableClassOfService;
        public ClassOfServiceDataTable ClassOfService => this.tableClassOfService;
        private ClassOfRestrictionDataTable tableClassOfRestriction;
        public ClassOfRestrictionDataTable ClassOfRestriction => this.tableClassOfRestriction;
        private SystemOptionsDataTable tableSystemOptions;
        public SystemOptionsDataTable SystemOptions => this.tableSystemOptions;
        private tblConfig_SMDRDataTable tabletblConfig_SMDR;
        public tblConfig_SMDRDataTable tblConfig_SMDR => this.tabletblConfig_SMDR;
        private tblConfig_PortsDataTable tabletblConfig_Ports;
        public tblConfig_PortsDataTable tblConfig_Ports => this.tabletblConfig_Ports;
        private TrunkGroupDataTable tableTrunkGroup;
        public TrunkGroupDataTable TrunkGroup => this.tableTrunkGroup;
        private TrunkGroupMemberDataTable tableTrunkGroupMember;
        public TrunkGroupMemberDataTable TrunkGroupMember => this.tableTrunkGroupMember;
        private DataRelation relationAgent_Nodes;
        private DataRelation relationDeviceLevelRuleViews_DeviceLevelRules;
        private DataRelation relationDeviceLevelRuleViews_DeviceLevelViolations;
        private DataRelation relationDeviceLevelViolationTypes_DeviceLevelViolations;
        private DataRelation relationFK_SystemRuleFields_SystemLevelViolations;
        private DataRelation relationNodes_AgentGroup;
        private DataRelation relationNodes_ClassOfRestriction;
        private DataRelation relationNodes_ClassOfService;
        private DataRelation relationNodes_DeviceLevelViolations;
        private DataRelation relationNodes_Employee;
        private DataRelation relationNodes_Extension;
        private DataRelation relationNodes_SystemLevelViolations;
        private DataRelation relationNodes_SystemOptions;
        private DataRelation relationNodes_Trunk;
        private DataRelation relationNodes_TrunkGroup;
        private DataRelation relationNodes_WarningDetail;
        private DataRelation relationNodes_tblConfig_Ports;
        private DataRelation relationNodes_tblConfig_SMDR;
        private DataRelation relationQueue_Nodes;
        private DataRelation relationSynchronizationSummary_Nodes;
        private DataRelation relationSystemLevelRuleViews_SystemLevelRules;
        private DataRelation relationSystemLevelRuleViews_SystemLevelViolations;
        private DataRelation relationWarningType_WarningDetail;
        private DataRelation relationWarningsSummary_Nodes;
        private void InitClass() {
            this.DataSetName = "SyncData"; this.Namespace = "http://tempuri.org/SyncData.xsd"; this.EnforceConstraints = false;
            base.Tables.Add(this.tableSynchronizationParameters = new SynchronizationParametersDataTable());
            base.Tables.Add(this.tableSynchronizationSummary = new SynchronizationSummaryDataTable());
            base.Tables.Add(this.tableWarningsSummary = new WarningsSummaryDataTable());
            base.Tables.Add(this.tableLicensingSummary = new LicensingSummaryDataTable());
            base.Tables.Add(this.tableAgent = new AgentDataTable());
            base.Tables.Add(this.tableEmployee = new EmployeeDataTable());
            base.Tables.Add(this.tableQueue = new QueueDataTable());
            base.Tables.Add(this.tableAgentGroup = new AgentGroupDataTable());
            base.Tables.Add(this.tableExtension = new ExtensionDataTable());
            base.Tables.Add(this.tableTrunk = new TrunkDataTable());
            base.Tables.Add(this.tableAgentToAgentGroupAssociation = new AgentToAgentGroupAssociationDataTable());
            base.Tables.Add(this.tableAgentGroupToQueueAssociation = new AgentGroupToQueueAssociationDataTable());
            base.Tables.Add(this.tableWarningDetail = new WarningDetailDataTable());
            base.Tables.Add(this.tableReportDetails = new ReportDetailsDataTable());
            base.Tables.Add(this.tableNodes = new NodesDataTable());
            base.Tables.Add(this.tableWarningType = new WarningTypeDataTable());
            base.Tables.Add(this.tableSystemLevelViolations = new SystemLevelViolationsDataTable());
            base.Tables.Add(this.tableSystemLevelRuleViews = new SystemLevelRuleViewsDataTable());
            base.Tables.Add(this.tableDeviceLevelRuleViews = new DeviceLevelRuleViewsDataTable());
            base.Tables.Add(this.tableDeviceLevelViolations = new DeviceLevelViolationsDataTable());
            base.Tables.Add(this.tableDeviceLevelRules = new DeviceLevelRulesDataTable());
            base.Tables.Add(this.tableSystemLevelRules = new SystemLevelRulesDataTable());
            base.Tables.Add(this.tableEmployeeSummary = new EmployeeSummaryDataTable());
            base.Tables.Add(this.tableReportErrors = new ReportErrorsDataTable());
            base.Tables.Add(this.tableReportWarnings = new ReportWarningsDataTable());
            base.Tables.Add(this.tableClassOfService = new ClassOfServiceDataTable());
            base.Tables.Add(this.tableClassOfRestriction = new ClassOfRestrictionDataTable());
            base.Tables.Add(this.tableSystemOptions = new SystemOptionsDataTable());
            base.Tables.Add(this.tabletblConfig_SMDR = new tblConfig_SMDRDataTable());
            base.Tables.Add(this.tabletblConfig_Ports = new tblConfig_PortsDataTable());
            base.Tables.Add(this.tableTrunkGroup = new TrunkGroupDataTable());
            base.Tables.Add(this.tableTrunkGroupMember = new TrunkGroupMemberDataTable());
        }
        public SyncData() { this.BeginInit(); this.InitClass(); this.EndInit(); }
    }
}
