/*
 * Request paired by name with GetYourSiteDataResponse; it adds only an XML type name to
 * GetDataRequest, and the role constructor hands the array to the base unchanged.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetYourSiteDataRequest")]
    public class GetYourSiteDataRequest : GetDataRequest
    {
        public GetYourSiteDataRequest()
        {
        }
        
        public GetYourSiteDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
    }
}
