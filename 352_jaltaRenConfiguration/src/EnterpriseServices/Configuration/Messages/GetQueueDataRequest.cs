/*
 * Queue data request inheriting every filter option from GetDataRequest; it carries its own XML
 * type name and DataContract namespace, and its second constructor passes security roles straight
 * to the base, replacing the empty default.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetQueueDataRequest"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class GetQueueDataRequest : GetDataRequest
    {
        public GetQueueDataRequest()
        {
        }
        
        public GetQueueDataRequest(Guid[] securityRoles) 
			: base(securityRoles)
        {
        }      
    }
}
