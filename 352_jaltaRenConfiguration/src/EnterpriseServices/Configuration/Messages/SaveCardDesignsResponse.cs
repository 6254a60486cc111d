/*
 * Response to a card design save. It adds no members to Response and only fixes its XML type name
 * and namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("SaveCardDesignsResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SaveCardDesignsResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
    }
}
