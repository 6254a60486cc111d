using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("ExecuteDBIntegrityCheckResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExecuteDBIntegrityCheckResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
    }
}
