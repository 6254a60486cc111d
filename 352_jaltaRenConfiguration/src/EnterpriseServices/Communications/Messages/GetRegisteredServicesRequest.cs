/*
 * Describes a query for registered services, holding one ServiceFilter that starts null and is
 * sent as set, with no checks. The XmlType attribute fixes the serialized name and namespace.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="GetRegisteredServicesRequest")]
    public class GetRegisteredServicesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Null unless assigned after construction.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.ServiceFilter m_filter;
        public GetRegisteredServicesRequest() : base()
        {
        }
        public jaltaRen.Configuration.EnterpriseServices.Communications.Types.ServiceFilter Filter
        {
            get
            {
                return m_filter;
            }
            set
            {
                m_filter = value;
            }
        }
    }
}
