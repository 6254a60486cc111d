/*
 * Request message that carries a DSProfile change set for a profile state update. It is serialized
 * under the configuration messages namespace, and DataChangeSet is null until assigned.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateProfileStateRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateProfileStateRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public DSProfile DataChangeSet { get; set; }
    }
}
