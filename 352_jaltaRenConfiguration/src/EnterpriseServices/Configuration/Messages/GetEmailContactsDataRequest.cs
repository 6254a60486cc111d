/*
 * Email contact data request with every option inherited from GetDataRequest; it only adds an XML
 * type name and has no security role constructor.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{  
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEmailContactsDataRequest")]
    public class GetEmailContactsDataRequest : GetDataRequest
    {
        public GetEmailContactsDataRequest()
        {
        }        
    }
}
