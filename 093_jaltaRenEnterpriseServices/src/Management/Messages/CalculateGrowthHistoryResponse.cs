/*
 * Reply to the growth-history request. It carries only the base Response members, under its own
 * XML type name and namespace.
 */
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType("CalculateGrowthHistoryResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
    public class CalculateGrowthHistoryResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
    }
}
