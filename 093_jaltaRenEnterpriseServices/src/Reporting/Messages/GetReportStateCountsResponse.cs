/*
 * Returns report state counts as one DSReportStateCounts, held in a private field behind a
 * read/write property.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportStateCountsResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReportStateCounts m_DSReportStateCounts;

		public GetReportStateCountsResponse()
		{
		}
		/// <summary>
		/// XmlSerializer names the element after this property, ReportStateCountsDataSet, not after
		/// the field, so renaming the property changes the wire format.
		/// </summary>
		public jaltaRen.EnterpriseServices.Reporting.Types.DSReportStateCounts ReportStateCountsDataSet
		{
			get{return m_DSReportStateCounts;}
			set{m_DSReportStateCounts = value;}
		}
	}
}
