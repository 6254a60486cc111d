/*
 * Employee data request with all options from GetDataRequest and its own XML type name; the role
 * constructor passes the array through, so null is stored as given.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetEmployeeDataRequest")]
    public class GetEmployeeDataRequest : GetDataRequest
    {
        public GetEmployeeDataRequest()
        {
        }       
       
        public GetEmployeeDataRequest(Guid[] securityRoles)
            : base(securityRoles)
        {
        }
    }
}
