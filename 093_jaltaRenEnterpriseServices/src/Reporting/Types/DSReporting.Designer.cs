namespace jaltaRen.EnterpriseServices.Reporting.Types {
    #region Usings

    using System.CodeDom.Compiler;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    #endregion

    public partial class DSReporting : System.Data.DataSet {
        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["tblReport_Custom_BRIRERAAgentGroupDataReport"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BRIRERAAgentGroupDataReportDataTable(
                                    ds.Tables["tblReport_Custom_BRIRERAAgentGroupDataReport"]));
                }
                if ((ds.Tables["tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue"] != null)) {
                    base.Tables.Add(new tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable(
                                        ds.Tables["tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue"]));
                }
                if ((ds.Tables["tblReport_Custom_DNISGroupbyAreaCodebyDNIS"] != null)) {
                    base.Tables.Add(new tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable(
                                        ds.Tables["tblReport_Custom_DNISGroupbyAreaCodebyDNIS"]));
                }
                if ((ds.Tables["tblReport_Custom_BusinessLinePerformanceByQueue"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BusinessLinePerformanceByQueueDataTable(
                                        ds.Tables["tblReport_Custom_BusinessLinePerformanceByQueue"]));
                }
                if ((ds.Tables["tblReport_Custom_BRIRERAQueueGroupDataReport"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BRIRERAQueueGroupDataReportDataTable(
                                    ds.Tables["tblReport_Custom_BRIRERAQueueGroupDataReport"]));
                }
                if ((ds.Tables["tblReport_Standard"] != null)) {
                    base.Tables.Add(new tblReport_StandardDataTable(ds.Tables["tblReport_Standard"]));
                }
                if ((ds.Tables["tblReport_Base"] != null)) {
                    base.Tables.Add(new tblReport_BaseDataTable(ds.Tables["tblReport_Base"]));
                }
                if ((ds.Tables["tblReport_Custom_BrimeRa4Sight"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BrimeRa4SightDataTable(
                                    ds.Tables["tblReport_Custom_BrimeRa4Sight"]));
                }
                if ((ds.Tables["tblReport_Custom_BenefitAndProvider"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BenefitAndProviderDataTable(
                                    ds.Tables["tblReport_Custom_BenefitAndProvider"]));
                }
                if ((ds.Tables["tblReport_Custom_BusinessLinePerformanceByPeriod"] != null)) {
                    base.Tables.Add(new tblReport_Custom_BusinessLinePerformanceByPeriodDataTable(
                                        ds.Tables["tblReport_Custom_BusinessLinePerformanceByPeriod"]));
                }
                if ((ds.Tables["proc_ReportingService_GetSingleReportSchedule"] != null)) {
                    base.Tables.Add(new proc_ReportingService_GetSingleReportScheduleDataTable(
                                        ds.Tables["proc_ReportingService_GetSingleReportSchedule"]));
                }
                if ((ds.Tables["tblReport_SingleDevice"] != null)) {
                    base.Tables.Add(new tblReport_SingleDeviceDataTable(ds.Tables["tblReport_SingleDevice"]));
                }
                if ((ds.Tables["tblReport_SingleDeviceStartEndDate"] != null)) {
                    base.Tables.Add(new tblReport_SingleDeviceStartEndDateDataTable(
                                    ds.Tables["tblReport_SingleDeviceStartEndDate"]));
                }
                if ((ds.Tables["tblReport_SingleGUIDDevice"] != null)) {
                    base.Tables.Add(new tblReport_SingleGUIDDeviceDataTable(ds.Tables["tblReport_SingleGUIDDevice"]));
                }
                if ((ds.Tables["tblReport_SingleGUIDDeviceStartEndDate"] != null)) {
                    base.Tables.Add(new tblReport_SingleGUIDDeviceStartEndDateDataTable(
                                    ds.Tables["tblReport_SingleGUIDDeviceStartEndDate"]));
                }
                if ((ds.Tables["tblReport_StartEndDate"] != null)) {
                    base.Tables.Add(new tblReport_StartEndDateDataTable(ds.Tables["tblReport_StartEndDate"]));
                }
                if ((ds.Tables["tblReport_Custom_TelreVo"] != null)) {
                    base.Tables.Add(new tblReport_Custom_TelreVoDataTable(ds.Tables["tblReport_Custom_TelreVo"]));
                }
                if ((ds.Tables["tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice"] != null)) {
                    base.Tables.Add(new tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable(
                                        ds.Tables["tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice"]));
                }
                if ((ds.Tables["proc_ReportingService_GetScheduleAutoMailDevices"] != null)) {
                    base.Tables.Add(new proc_ReportingService_GetScheduleAutoMailDevicesDataTable(
                                        ds.Tables["proc_ReportingService_GetScheduleAutoMailDevices"]));
                }
                if ((ds.Tables["tblReport_StandardGuidDevice"] != null)) {
                    base.Tables.Add(new tblReport_StandardGuidDeviceDataTable(ds.Tables["tblReport_StandardGuidDevice"]));
                }
                if ((ds.Tables["tblFlexibleReports"] != null)) {
                    base.Tables.Add(new tblFlexibleReportsDataTable(ds.Tables["tblFlexibleReports"]));
                }
                if ((ds.Tables["tblReport_SubmitFlexibleReport"] != null)) {
                    base.Tables.Add(new tblReport_SubmitFlexibleReportDataTable(ds.Tables["tblReport_SubmitFlexibleReport"]));
                }
                if ((ds.Tables["tblReport_SubmitRDLReport"] != null)) {
                    base.Tables.Add(new tblReport_SubmitRDLReportDataTable(ds.Tables["tblReport_SubmitRDLReport"]));
                }
                if ((ds.Tables["tblRDL_Reports"] != null)) {
                    base.Tables.Add(new tblRDL_ReportsDataTable(ds.Tables["tblRDL_Reports"]));
                }
                if ((ds.Tables["ClientReportList"] != null)) {
                    base.Tables.Add(new ClientReportListDataTable(ds.Tables["ClientReportList"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            MemoryStream stream = new MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCode()]
        internal void InitVars() {
            this.InitVars(true);
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [DebuggerNonUserCode()]
        internal void InitVars(bool initTable) {
            this.tabletblReport_Custom_BRIRERAAgentGroupDataReport = ((tblReport_Custom_BRIRERAAgentGroupDataReportDataTable)(base.Tables["tblReport_Custom_BRIRERAAgentGroupDataReport"]));
            if ((initTable && (this.tabletblReport_Custom_BRIRERAAgentGroupDataReport != null))) {
                this.tabletblReport_Custom_BRIRERAAgentGroupDataReport.InitVars();
            }
            this.tabletblReport_Custom_DalnoTroQueueGroupPerformanceByQueue = ((tblReport_Custom_DalnoTroQueueGroupPerformanceByQueueDataTable)(base.Tables["tblReport_Custom_DalnoTroQueueGroupPerformanceByQueue"]));
            if ((initTable && (this.tabletblReport_Custom_DalnoTroQueueGroupPerformanceByQueue != null))) {
                this.tabletblReport_Custom_DalnoTroQueueGroupPerformanceByQueue.InitVars();
            }
            this.tabletblReport_Custom_DNISGroupbyAreaCodebyDNIS = ((tblReport_Custom_DNISGroupbyAreaCodebyDNISDataTable)(base.Tables["tblReport_Custom_DNISGroupbyAreaCodebyDNIS"]));
            if ((initTable && (this.tabletblReport_Custom_DNISGroupbyAreaCodebyDNIS != null))) {
                this.tabletblReport_Custom_DNISGroupbyAreaCodebyDNIS.InitVars();
            }
            this.tabletblReport_Custom_BusinessLinePerformanceByQueue = ((tblReport_Custom_BusinessLinePerformanceByQueueDataTable)(base.Tables["tblReport_Custom_BusinessLinePerformanceByQueue"]));
            if ((initTable && (this.tabletblReport_Custom_BusinessLinePerformanceByQueue != null))) {
                this.tabletblReport_Custom_BusinessLinePerformanceByQueue.InitVars();
            }
            this.tabletblReport_Custom_BRIRERAQueueGroupDataReport = ((tblReport_Custom_BRIRERAQueueGroupDataReportDataTable)(base.Tables["tblReport_Custom_BRIRERAQueueGroupDataReport"]));
            if ((initTable && (this.tabletblReport_Custom_BRIRERAQueueGroupDataReport != null))) {
                this.tabletblReport_Custom_BRIRERAQueueGroupDataReport.InitVars();
            }
            this.tabletblReport_Standard = ((tblReport_StandardDataTable)(base.Tables["tblReport_Standard"]));
            if ((initTable && (this.tabletblReport_Standard != null))) {
                this.tabletblReport_Standard.InitVars();
            }
            this.tabletblReport_Base = ((tblReport_BaseDataTable)(base.Tables["tblReport_Base"]));
            if ((initTable && (this.tabletblReport_Base != null))) {
                this.tabletblReport_Base.InitVars();
            }
            this.tabletblReport_Custom_BrimeRa4Sight = ((tblReport_Custom_BrimeRa4SightDataTable)(base.Tables["tblReport_Custom_BrimeRa4Sight"]));
            if ((initTable && (this.tabletblReport_Custom_BrimeRa4Sight != null))) {
                this.tabletblReport_Custom_BrimeRa4Sight.InitVars();
            }
            this.tabletblReport_Custom_BenefitAndProvider = ((tblReport_Custom_BenefitAndProviderDataTable)(base.Tables["tblReport_Custom_BenefitAndProvider"]));
            if ((initTable && (this.tabletblReport_Custom_BenefitAndProvider != null))) {
                this.tabletblReport_Custom_BenefitAndProvider.InitVars();
            }
            this.tabletblReport_Custom_BusinessLinePerformanceByPeriod = ((tblReport_Custom_BusinessLinePerformanceByPeriodDataTable)(base.Tables["tblReport_Custom_BusinessLinePerformanceByPeriod"]));
            if ((initTable && (this.tabletblReport_Custom_BusinessLinePerformanceByPeriod != null))) {
                this.tabletblReport_Custom_BusinessLinePerformanceByPeriod.InitVars();
            }
            this.tableproc_ReportingService_GetSingleReportSchedule = ((proc_ReportingService_GetSingleReportScheduleDataTable)(base.Tables["proc_ReportingService_GetSingleReportSchedule"]));
            if ((initTable && (this.tableproc_ReportingService_GetSingleReportSchedule != null))) {
                this.tableproc_ReportingService_GetSingleReportSchedule.InitVars();
            }
            this.tabletblReport_SingleDevice = ((tblReport_SingleDeviceDataTable)(base.Tables["tblReport_SingleDevice"]));
            if ((initTable && (this.tabletblReport_SingleDevice != null))) {
                this.tabletblReport_SingleDevice.InitVars();
            }
            this.tabletblReport_SingleDeviceStartEndDate = ((tblReport_SingleDeviceStartEndDateDataTable)(base.Tables["tblReport_SingleDeviceStartEndDate"]));
            if ((initTable && (this.tabletblReport_SingleDeviceStartEndDate != null))) {
                this.tabletblReport_SingleDeviceStartEndDate.InitVars();
            }
            this.tabletblReport_SingleGUIDDevice = ((tblReport_SingleGUIDDeviceDataTable)(base.Tables["tblReport_SingleGUIDDevice"]));
            if ((initTable && (this.tabletblReport_SingleGUIDDevice != null))) {
                this.tabletblReport_SingleGUIDDevice.InitVars();
            }
            this.tabletblReport_SingleGUIDDeviceStartEndDate = ((tblReport_SingleGUIDDeviceStartEndDateDataTable)(base.Tables["tblReport_SingleGUIDDeviceStartEndDate"]));
            if ((initTable && (this.tabletblReport_SingleGUIDDeviceStartEndDate != null))) {
                this.tabletblReport_SingleGUIDDeviceStartEndDate.InitVars();
            }
            this.tabletblReport_StartEndDate = ((tblReport_StartEndDateDataTable)(base.Tables["tblReport_StartEndDate"]));
            if ((initTable && (this.tabletblReport_StartEndDate != null))) {
                this.tabletblReport_StartEndDate.InitVars();
            }
            this.tabletblReport_Custom_TelreVo = ((tblReport_Custom_TelreVoDataTable)(base.Tables["tblReport_Custom_TelreVo"]));
            if ((initTable && (this.tabletblReport_Custom_TelreVo != null))) {
                this.tabletblReport_Custom_TelreVo.InitVars();
            }
            this.tabletblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice = ((tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDeviceDataTable)(base.Tables["tblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice"]));
            if ((initTable && (this.tabletblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice != null))) {
                this.tabletblReport_SingleGUIDDeviceStartEndDateWithSecondIntDevice.InitVars();
            }
            this.tableproc_ReportingService_GetScheduleAutoMailDevices = ((proc_ReportingService_GetScheduleAutoMailDevicesDataTable)(base.Tables["proc_ReportingService_GetScheduleAutoMailDevices"]));
            if ((initTable && (this.tableproc_ReportingService_GetScheduleAutoMailDevices != null))) {
                this.tableproc_ReportingService_GetScheduleAutoMailDevices.InitVars();
            }
            this.tabletblReport_StandardGuidDevice = ((tblReport_StandardGuidDeviceDataTable)(base.Tables["tblReport_StandardGuidDevice"]));
            if ((initTable && (this.tabletblReport_StandardGuidDevice != null))) {
                this.tabletblReport_StandardGuidDevice.InitVars();
            }
            this.tabletblFlexibleReports = ((tblFlexibleReportsDataTable)(base.Tables["tblFlexibleReports"]));
            if ((initTable && (this.tabletblFlexibleReports != null))) {
                this.tabletblFlexibleReports.InitVars();
            }
            this.tabletblReport_SubmitFlexibleReport = ((tblReport_SubmitFlexibleReportDataTable)(base.Tables["tblReport_SubmitFlexibleReport"]));
            if ((initTable && (this.tabletblReport_SubmitFlexibleReport != null))) {
                this.tabletblReport_SubmitFlexibleReport.InitVars();
            }
            this.tabletblReport_SubmitRDLReport = ((tblReport_SubmitRDLReportDataTable)(base.Tables["tblReport_SubmitRDLReport"]));
            if ((initTable && (this.tabletblReport_SubmitRDLReport != null))) {
                this.tabletblReport_SubmitRDLReport.InitVars();
            }
            this.tabletblRDL_Reports = ((tblRDL_ReportsDataTable)(base.Tables["tblRDL_Reports"]));
            if ((initTable && (this.tabletblRDL_Reports != null))) {
                this.tabletblRDL_Reports.InitVars();
            }
            this.tableClientReportList = ((ClientReportListDataTable)(base.Tables["ClientReportList"]));
            if ((initTable && (this.tableClientReportList != null))) {
                this.tableClientReportList.InitVars();
            }
            this.relationtblReport_Base_tblReport_SubmitFlexibleReport = base.Relations["tblReport_Base_tblReport_SubmitFlexibleReport"];
            this.relationtblFlexibleReports_tblReport_SubmitFlexibleReport = base.Relations["tblFlexibleReports_tblReport_SubmitFlexibleReport"];
            this.relationtblReport_SubmitRDLReport_tblReport_Base = base.Relations["tblReport_SubmitRDLReport_tblReport_Base"];
            this.relationtblRDL_Reports_tblReport_SubmitRDLReport = base.Relations["tblRDL_Reports_tblReport_SubmitRDLReport"];
        }
    }
}
