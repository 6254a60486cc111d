/*
 * Sends reports back after distribution in the same DSReportsForDistribution type that
 * GetReportsForDistributionResponse returns.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class UpdateDistributedReportsRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private DSReportsForDistribution m_dsReports;
		public UpdateDistributedReportsRequest()
		{
			
		}
		/// <summary>
		/// Serialized as Reports, the property's name, not as m_dsReports.
		/// </summary>
		public DSReportsForDistribution Reports
		{
			get{return m_dsReports;}
			set{m_dsReports = value;}
		}
	}
}
