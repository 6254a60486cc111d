/*
 * Request with no fields beyond the base Request; its type alone identifies the call, and the XML
 * type name is set explicitly.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "LoadCardDesignsRequest")]
    public class LoadCardDesignsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public LoadCardDesignsRequest()
        {
        }
    }
}
