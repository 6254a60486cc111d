/*
 * Wallboard data request that adds nothing to GetDataRequest but an XML type name; its constructor
 * explicitly calls the base default.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetWallboardDataRequest")]
    public class GetWallboardDataRequest : GetDataRequest
    {  
        public GetWallboardDataRequest() : base()
        {
        }
    }
}
