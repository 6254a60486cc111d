/*
 * Returns the scheduled reports in a DSReporting.ClientReportListDataTable, the same result shape
 * as the other two date-range responses.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDateRange_ScheduledResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReporting.ClientReportListDataTable m_ReportingDataTable;

		public GetReportsForDateRange_ScheduledResponse()
		{
		}
		/// <summary>
		/// The XML element is named after this property, ClientDisplayReportDataTable, so clients
		/// expect that name.
		/// </summary>
		public DSReporting.ClientReportListDataTable ClientDisplayReportDataTable
		{
			get {return m_ReportingDataTable;}
			set {m_ReportingDataTable = value;}
		}
	}
}
