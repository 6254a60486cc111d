/*
 * Returns the reports found for the not-scheduled date query in the same nested
 * ClientReportListDataTable type as the _All and _Scheduled responses.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDateRange_NotScheduledResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReporting.ClientReportListDataTable m_ReportingDataTable;

		public GetReportsForDateRange_NotScheduledResponse()
		{
		}
		/// <summary>
		/// Serialized under this property's name, ClientDisplayReportDataTable, which all three
		/// date-range responses share.
		/// </summary>
		public DSReporting.ClientReportListDataTable ClientDisplayReportDataTable
		{
			get {return m_ReportingDataTable;}
			set {m_ReportingDataTable = value;}
		}
	}
}
