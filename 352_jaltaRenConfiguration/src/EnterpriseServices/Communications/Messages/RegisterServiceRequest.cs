/*
 * Describes a request to register a service under the endpoint it carries. XmlSerializer needs a
 * parameterless constructor, and that one leaves the endpoint null. The other constructor stores
 * the given EndPoint as is.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A method call tells an activity what to do. We describe it here.
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="RegisterServiceRequest")]
    public class RegisterServiceRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private EndPoint m_endPoint;
        public RegisterServiceRequest()
            : base()
        {
        }
        /// <summary>
        /// Accepts null, since no check is made here.
        /// </summary>
        public RegisterServiceRequest(jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint endPoint) : base()
        {
            m_endPoint = endPoint;
        }
        public EndPoint EndPoint
        {
            get
            {
                return m_endPoint;
            }
            set
            {
                m_endPoint = value;
            }
        }
    }
}
