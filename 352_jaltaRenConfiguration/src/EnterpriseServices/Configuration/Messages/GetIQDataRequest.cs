/*
 * IQ data request with no members beyond GetDataRequest; it restates the base DataContract
 * namespace and has only a parameterless constructor, so roles are set through SecurityRoles.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetIQDataRequest"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class GetIQDataRequest : GetDataRequest
    {
        public GetIQDataRequest()
        {
        }
    }
}
