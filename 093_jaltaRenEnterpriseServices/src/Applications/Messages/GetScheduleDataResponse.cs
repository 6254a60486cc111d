using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Applications;
using jaltaRen.EnterpriseServices.Applications.Types;

namespace jaltaRen.EnterpriseServices.Applications.Messages
{
	/// <summary>
	/// The XML type name and namespace are part of the wire contract, so renaming either breaks
	/// existing clients.
	/// </summary>
	[Serializable]
	[XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/applications/messages/", TypeName="GetScheduleDataResponse")]
	public class GetScheduleDataResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
	}
}
