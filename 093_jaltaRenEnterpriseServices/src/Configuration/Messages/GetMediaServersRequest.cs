/*
 * Empty request type; everything it sends comes from the Request base class, under its own XML
 * type name.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetMediaServersRequest")]
    public class GetMediaServersRequest : Request
    {
    }
}
