/*
 * Carries the date range and schedule identifier of a forecast data change as event data. It is
 * marked for runtime, data-contract and XML serialization, so the same type works with the binary
 * formatter, the data-contract serializer and XmlSerializer. Its public parameterless constructor
 * lets those serializers rebuild an instance. A separate class holds string constants that name
 * the XML namespaces of the report datasets.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Types
{
	/// <summary>
	/// Event data describing a change to forecast data.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlTypeAttribute(TypeName = "ForecastDataChangedEventArgs", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/types/")]
	public class ForecastDataChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Until a setter runs, both dates read as DateTime.MinValue and the schedule as
		/// Guid.Empty; no check ties EndDate to StartDate, so an end before the start is kept as
		/// given.
		/// </summary>
		DateTime m_startDate = DateTime.MinValue;
		DateTime m_endDate = DateTime.MinValue;
		Guid m_schedule = Guid.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="ForecastDataChangedEventArgs"/> class.
		/// </summary>
		public ForecastDataChangedEventArgs()
		{
		}

		/// <summary>
		/// Gets or sets the start date.
		/// </summary>
		/// <value>The start date.</value>
		[DataMember]
		public DateTime StartDate
		{
			// Plain pass-through accessors: the data-contract serializer reads and writes these
			// DataMember properties rather than the fields.
			get { return m_startDate; }
			set { m_startDate = value; }
		}

		/// <summary>
		/// Gets or sets the end date.
		/// </summary>
		/// <value>The end date.</value>
		[DataMember]
		public DateTime EndDate
		{
			// Same pattern as StartDate; the DateTime Kind is stored as given, with no conversion
			// to UTC or local time.
			get { return m_endDate; }
			set { m_endDate = value; }
		}

		/// <summary>
		/// Gets or sets the schedule.
		/// </summary>
		[DataMember]
		public Guid Schedule
		{
			get { return m_schedule; }
			set { m_schedule = value; }
		}

	}

	/// <summary>
	/// Only const members: XmlSerializer ignores constants, so the XmlType attribute gives this
	/// class no serialized content of its own.
	/// </summary>
	[XmlTypeAttribute(TypeName = "ReportDataSetNamespaces", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/types/")]
	public class ReportDataSetNamespaces
	{
		/// <summary>
		/// Being const, each value is copied at compile time into any assembly that uses it, so a
		/// changed value only takes effect once those assemblies are rebuilt.
		/// </summary>
		public const string DATASET_NAMESPACE_BENEFIT_AND_PROVIDER = "http://schemas.jaltaren.com/reporting/07/05/DSBenefitAndProviderReport.xsd";
		public const string DATASET_NAMESPACE_BRIMERA_FORESIGHT = "http://schemas.jaltaren.com/reporting/07/05/DSBrimeRa4SightReport.xsd";
		public const string DATASET_NAMESPACE_BUSINESS_LINE_BY_PERIOD = "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByPeriodReport.xsd";
		public const string DATASET_NAMESPACE_BUSINESS_LINE_BY_QUEUE = "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByQueueReport.xsd";
		public const string DATASET_NAMESPACE_DALNOTRO = "http://schemas.jaltaren.com/reporting/07/05/DSDalnoTroQueueGroupPerformanceByQueueReport.xsd";
		public const string DATASET_NAMESPACE_DNIS_GROUP_BY_AREA_CODE_BY_DNIS = "http://schemas.jaltaren.com/reporting/07/05/DSDNISGroupbyAreaCodebyDNISReport.xsd";
		public const string DATASET_NAMESPACE_BRIRERA_AGENT_GROUP = "http://schemas.jaltaren.com/reporting/07/05/DSIGORAgentGroupDataReport.xsd";
		public const string DATASET_NAMESPACE_BRIRERA_QUEUE_GROUP = "http://schemas.jaltaren.com/reporting/07/05/DSIGORQueueGroupDataReport.xsd";
		public const string DATASET_NAMESPACE_BRAVATEC_SSC_DTC = "http://schemas.jaltaren.com/reporting/07/05/DSTelreVo.xsd";
		public const string DATASET_NAMESPACE_NO_PARAM = "http://schemas.jaltaren.com/reporting/07/05/DSNoParamReport.xsd";
		public const string DATASET_NAMESPACE_SINGLE_DEVICE = "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceReport.xsd";
		public const string DATASET_NAMESPACE_SINGLE_DEVICE_START_END_DATE = "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceStartEndDateReport.xsd";
		public const string DATASET_NAMESPACE_STANDARD = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReport.xsd";
		public const string DATASET_NAMESPACE_STANDARD_GUID = "http://schemas.jaltaren.com/reporting/07/05/DSStandardReportGuidDevice.xsd";
		public const string DATASET_NAMESPACE_START_END_DATE = "http://schemas.jaltaren.com/reporting/07/05/DSStartEndDateReport.xsd";
		public const string DATASET_NAMESPACE_FLEXIBLEREPORTS = "http://schemas.jaltaren.com/reporting/07/05/DSFlexibleReports.xsd";
		public const string DATASET_NAMESPACE_RDLREPORTS = "http://schemas.jaltaren.com/reporting/07/05/DSRDLReports.xsd";
	}
}
