/*
 * Returns the matching reports as one DSReporting.ClientReportListDataTable, a type nested in
 * DSReporting, held in a private field.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDateRange_AllResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReporting.ClientReportListDataTable m_ReportingDataTable;

		public GetReportsForDateRange_AllResponse()
		{
		}
		/// <summary>
		/// The element takes this property's name, ClientDisplayReportDataTable, not the field's
		/// name.
		/// </summary>
		public DSReporting.ClientReportListDataTable ClientDisplayReportDataTable
		{
			get {return m_ReportingDataTable;}
			set {m_ReportingDataTable = value;}
		}
	}
}
