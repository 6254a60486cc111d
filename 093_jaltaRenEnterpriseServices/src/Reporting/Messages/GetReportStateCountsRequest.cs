/*
 * Asks for report state counts; it declares no fields of its own, so it sends only what its
 * Request base class holds.
 */
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportStateCountsRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		public GetReportStateCountsRequest()
		{
		}
	}
}
