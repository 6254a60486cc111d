/*
 * This is the GetScheduleData request message and adds no fields of its own. It carries only what
 * the base Request type defines, and it serializes under the applications messages namespace.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Applications;
using jaltaRen.Configuration.EnterpriseServices.Applications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Applications.Messages
{
	[Serializable]
	[XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/applications/messages/", TypeName="GetScheduleDataRequest")]
	public class GetScheduleDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
	}
}
