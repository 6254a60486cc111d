/*
 * Request message for a database purge. It declares no fields beyond the base Request, only an XML
 * type name and namespace.
 */
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType("ExcuteDBPurgeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExcuteDBPurgeRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {

    }
}
