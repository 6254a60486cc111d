/*
 * Describes a ping aimed at one destination endpoint. The endpoint starts null and is set only
 * through the Destination property, since no constructor takes it.
 */
using System.Xml.Serialization;


namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="PingRequest")]
    public class PingRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint m_destination;
        public PingRequest() : base()
        {
        }
        public jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint Destination
        {
            get
            {
                return m_destination;
            }
            set
            {
                m_destination = value;
            }
        }
    }
}
