using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType("CalculateGrowthHistoryRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CalculateGrowthHistoryRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
    }
}
