/*
 * Empty response type whose content is only what the Response base class provides, under its own
 * XML type name.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetMediaServersResponse")]
    public class GetMediaServersResponse : Response
    {
    }
}
