/*
 * Enterprise data request that, besides the XML type name, restates the DataContract namespace of
 * GetDataRequest so it is named explicitly for data contract serialization too. The constructor
 * with security roles hands them to the base unchanged.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages {
    using System;
    using System.Xml.Serialization;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using System.Runtime.Serialization;
    
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEnterpriseDataRequest"), DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Configuration.Messages")]
    public class GetEnterpriseDataRequest : GetDataRequest {
        public GetEnterpriseDataRequest() {
        }
        
        public GetEnterpriseDataRequest(Guid[] securityRoles) : base(securityRoles) {
        }
    }
}
