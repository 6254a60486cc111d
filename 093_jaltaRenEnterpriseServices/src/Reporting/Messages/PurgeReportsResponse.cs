/*
 * Answers a purge request; it adds no fields of its own to its Response base.
 */
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class PurgeReportsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
		public PurgeReportsResponse()
		{
		}
	}
}
