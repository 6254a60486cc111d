using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("ExcuteDBPurgeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class ExcuteDBPurgeResponse : jaltaRen.EnterpriseServices.Messages.Response
    {

    }
}
