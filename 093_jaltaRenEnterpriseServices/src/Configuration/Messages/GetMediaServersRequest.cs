using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Carries no parameters; the message type alone selects the operation.
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetMediaServersRequest")]
    public class GetMediaServersRequest : Request
    {
    }
}
