/*
 * Request with no fields of its own; its XmlType attribute gives only a namespace, so the XML type
 * name defaults to the class name.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class GetSyncStampRequest : Request
    {
        public GetSyncStampRequest()
        {
        }
    }
}
