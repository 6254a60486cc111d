/*
 * Carries no data of its own beyond the Request base; XmlType fixes the XML name and namespace
 * under which it serializes.
 */
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "ExecuteDBReIndexRequest")]
    public class ExecuteDBReIndexRequest : Request
    {
        public ExecuteDBReIndexRequest()
        {

        }
    }
}
