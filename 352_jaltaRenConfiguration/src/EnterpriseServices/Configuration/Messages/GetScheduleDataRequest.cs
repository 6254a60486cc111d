/*
 * Schedule data request identical to GetDataRequest except for its XML type name; roles can be set
 * only through SecurityRoles.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetScheduleDataRequest")]
    public class GetScheduleDataRequest : GetDataRequest
    {
        public GetScheduleDataRequest()
        {
        }       
    }
}
