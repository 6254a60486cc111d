/*
 * Empty request message that asks for an ACD inspector search work item, adding no fields to its
 * Request base type.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class AcquireACDInspectorSearchWorkItemRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		public AcquireACDInspectorSearchWorkItemRequest()
		{
		}
	}
}
