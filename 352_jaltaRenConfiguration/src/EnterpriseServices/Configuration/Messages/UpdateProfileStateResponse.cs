/*
 * Response to a profile state update. It adds no members to Response and only fixes its XML type
 * name and namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateProfileStateResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateProfileStateResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
    }
}
