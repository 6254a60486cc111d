/*
 * Returns a schedule's reports for display as one DSClientReportDisplay, kept in a private field
 * behind a read/write property.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForScheduleForDisplayResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSClientReportDisplay m_ReportingDataSet;

		public GetReportsForScheduleForDisplayResponse()
		{
		}
		/// <summary>
		/// The element is named ClientDisplayReportDataSet after this property, not
		/// m_ReportingDataSet.
		/// </summary>
		public DSClientReportDisplay ClientDisplayReportDataSet
		{
			get{return m_ReportingDataSet;}
			set{m_ReportingDataSet = value;}
		}
	}
}
