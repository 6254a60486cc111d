using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("ExcuteDBPurgeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExcuteDBPurgeRequest : jaltaRen.EnterpriseServices.Messages.Request
    {

    }
}
