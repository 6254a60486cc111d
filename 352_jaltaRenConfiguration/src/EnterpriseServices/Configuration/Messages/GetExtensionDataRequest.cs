/*
 * Extension data request adding only an XML type name to GetDataRequest; the security role
 * constructor hands its array to the base unchanged, so passing null stores null.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetExtensionDataRequest")]
    public class GetExtensionDataRequest : GetDataRequest
    {
        public GetExtensionDataRequest()
        {
        }

        
        public GetExtensionDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }       
    }
}
