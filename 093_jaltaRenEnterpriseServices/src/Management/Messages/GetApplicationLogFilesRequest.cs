/*
 * Request for application log files. It adds no fields to the base Request, only an XML type name
 * and namespace.
 */
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("GetApplicationLogFilesRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetApplicationLogFilesRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }
}
