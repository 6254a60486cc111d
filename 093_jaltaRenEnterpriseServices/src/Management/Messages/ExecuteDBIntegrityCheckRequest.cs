using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("ExecuteDBIntegrityCheckRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExecuteDBIntegrityCheckRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }
}
