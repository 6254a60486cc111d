/*
 * Returns the endpoints of registered services as an array.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="GetRegisteredServicesResponse")]
    public class GetRegisteredServicesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Unlike the array fields in the queue and cleanup responses, this one has no empty
        /// default. The constructor leaves it null, so callers reading Services should allow for
        /// null as well as an empty array.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint[] m_services;
        
        public GetRegisteredServicesResponse() : base()
        {
        }
        
        public jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint[] Services
        {
            get
            {
                return m_services;
            }
            set
            {
                m_services = value;
            }
        }
    }
}
