using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Declares no members of its own beyond the base Response.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetMediaServersResponse")]
    public class GetMediaServersResponse : Response
    {
    }
}
