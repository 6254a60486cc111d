/*
 * Reply to the log-files request. It holds only base Response members, under its own XML type name
 * and namespace.
 */
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("GetApplicationLogFilesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class GetApplicationLogFilesResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }
}
