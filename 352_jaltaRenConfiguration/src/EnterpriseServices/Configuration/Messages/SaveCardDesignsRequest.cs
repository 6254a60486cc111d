/*
 * Request message for saving card designs. It carries the design data as a DSMonitorCardDesign
 * set, and DataChangeSet-style null applies: CardDesignData stays null until a caller assigns it.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("SaveCardDesignsRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SaveCardDesignsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public DSMonitorCardDesign CardDesignData { get; set; }
    }
}
