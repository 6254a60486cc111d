namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
    using System;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// define the xsd files for use in the selected reports(datasets)
    /// </summary>
    [XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/")]
    public class ReportDataSetNamespaces
    {
        #region Constants

        /// <summary>
        /// dataset declaration for Elderix Report - Benefit And Provider Report
        /// </summary>
        public const string DATASET_NAMESPACE_BENEFIT_AND_PROVIDER = "http://schemas.jaltaren.com/reporting/07/05/DSBenefitAndProviderReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - customer Foresight Report
        /// </summary>
        public const string DATASET_NAMESPACE_BRIMERA_FORESIGHT = "http://schemas.jaltaren.com/reporting/07/05/DSBrimeRa4SightReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Business Line Performance By Period
        /// </summary>
        public const string DATASET_NAMESPACE_BUSINESS_LINE_BY_PERIOD = "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByPeriodReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Business Line Performance By Queue
        /// </summary>
        public const string DATASET_NAMESPACE_BUSINESS_LINE_BY_QUEUE = "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByQueueReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - customer Queue Group Performance by Queue
        /// </summary>
        public const string DATASET_NAMESPACE_DALNOTRO = "http://schemas.jaltaren.com/reporting/07/05/DSDalnoTroQueueGroupPerformanceByQueueReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - DNIS Group By Area Code By DNIS
        /// </summary>
        public const string DATASET_NAMESPACE_DNIS_GROUP_BY_AREA_CODE_BY_DNIS = "http://schemas.jaltaren.com/reporting/07/05/DSDNISGroupbyAreaCodebyDNISReport.xsd";
        /// <summary>
        /// dataset declaration for BRIRERA Reports - Agent Group
        /// </summary>
        public const string DATASET_NAMESPACE_BRIRERA_AGENT_GROUP = "http://schemas.jaltaren.com/reporting/07/05/DSIGORAgentGroupDataReport.xsd";
        /// <summary>
        /// dataset declaration for BRIRERA Reports - Queue Group
        /// </summary>
        public const string DATASET_NAMESPACE_BRIRERA_QUEUE_GROUP = "http://schemas.jaltaren.com/reporting/07/05/DSIGORQueueGroupDataReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - customer SSC DTC Report Queue And CTI Port Group Performance By Daily Period
        /// </summary>
        public const string DATASET_NAMESPACE_MARKS_AND_OBVOVIK_SSC_DTC = "http://schemas.jaltaren.com/reporting/07/05/DSTelreVo.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - No Params
        /// </summary>
        public const string DATASET_NAMESPACE_NO_PARAM = "http://schemas.jaltaren.com/reporting/07/05/DSNoParamReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Single Device Report
        /// </summary>
        public const string DATASET_NAMESPACE_SINGLE_DEVICE = "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Single Device with Start And End Date Report
        /// </summary>
        public const string DATASET_NAMESPACE_SINGLE_DEVICE_START_END_DATE = "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceStartEndDateReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Standard Report
        /// </summary>
        public const string DATASET_NAMESPACE_STANDARD = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReport.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Standard Report (Guid)
        /// </summary>
        public const string DATASET_NAMESPACE_STANDARD_GUID = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReportGuidDevice.xsd";
        /// <summary>
        /// dataset declaration for Elderix Report - Queue And CTI Port Group Performance By Daily Period
        /// </summary>
        public const string DATASET_NAMESPACE_START_END_DATE = "http://schemas.jaltaren.com/reporting/07/05/DSStartEndDateReport.xsd";
        /// <summary>
        /// dataset declaration for Custom Report - generic large tall narrow table
        /// </summary>
        public const string DATASET_NAMESPACE_FLEXIBLEREPORTS = "http://schemas.jaltaren.com/reporting/07/05/DSFlexibleReports.xsd";
        /// <summary>
        /// dataset declarations for RDL Reports
        /// </summary>
        public const string DATASET_NAMESPACE_RDLREPORTS = "http://schemas.jaltaren.com/reporting/07/05/DSRDLReports.xsd";
        #endregion
    }
}
