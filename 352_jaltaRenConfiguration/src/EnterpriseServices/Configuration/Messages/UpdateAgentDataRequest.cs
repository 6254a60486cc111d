/*
 * Request message that carries a DSAgent change set for an agent data update. It is serialized
 * under the configuration messages namespace, and DataChangeSet is null until assigned.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
   [XmlType("UpdateAgentDataRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
   public class UpdateAgentDataRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
   {
      public DSAgent DataChangeSet { get; set; }
   }
}
