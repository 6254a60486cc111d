/*
 * Call accounting data request that adds nothing to GetDataRequest but its own XML type name; the
 * second constructor passes the security role ids straight to the base.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetCallAccountingDataRequest")]
    public class GetCallAccountingDataRequest : GetDataRequest
    {
        public GetCallAccountingDataRequest()
        {
        }
        public GetCallAccountingDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
    }
}
