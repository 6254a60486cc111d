/*
 * Response message for adding a report schedule; it adds nothing to Response beyond its XML type
 * name and namespace.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
	[XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/",TypeName="AddReportScheduleResponse")]
	public class AddReportScheduleResponse:Response
	{
		public AddReportScheduleResponse()
		{
		}
	}
}
