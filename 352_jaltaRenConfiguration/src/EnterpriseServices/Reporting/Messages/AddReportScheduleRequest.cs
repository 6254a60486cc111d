/*
 * Request message that carries a DSReporting data set for adding a report schedule; it is
 * serialized as XML under its own type name in the reporting messages namespace.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
	[XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/messages/",TypeName="AddReportScheduleRequest")]
	public class AddReportScheduleRequest:Request
	{
		public AddReportScheduleRequest()
		{
		}

		public DSReporting ReportingDataSet{get;set;}
	}
}
