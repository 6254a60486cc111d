/*
 * Request message for a database integrity check. It has no fields beyond the base Request, just
 * its XML type name and namespace.
 */
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType("ExecuteDBIntegrityCheckRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExecuteDBIntegrityCheckRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
    }
}
