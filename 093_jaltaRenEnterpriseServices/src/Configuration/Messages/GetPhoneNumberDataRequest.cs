/*
 * Requests phone number data and can pass an array of security role GUIDs to the GetDataRequest
 * base constructor. It adds no members of its own.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/",TypeName = "GetPhoneNumberDataRequest")]
    [Serializable]
    public class GetPhoneNumberDataRequest : GetDataRequest
    {        
        public GetPhoneNumberDataRequest()
        {
        }
        public GetPhoneNumberDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }        
    }
}
