/*
 * Returns the reports for distribution as one DSReportsForDistribution.
 * UpdateDistributedReportsRequest.Reports uses the same type to send them back.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDistributionResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReportsForDistribution  m_ReportDataSet ;

		public GetReportsForDistributionResponse()
		{
		}

		/// <summary>
		/// Null until the service fills it.
		/// </summary>
		public DSReportsForDistribution  ReportDataSet 
		{
			get{return m_ReportDataSet ;}
			set{m_ReportDataSet    = value;}
		}
	}
}
