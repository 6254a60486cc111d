/*
 * Returns the subscriber count from a fire-event call in NumberOfSubscribers.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="FireEventResponse")]
    public class FireEventResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Zero by default, since the constructor sets nothing. A response that was never filled in
        /// reads the same as an event with no subscribers.
        /// </summary>
        private int m_numberOfSubscribers;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FireEventResponse() : base()
        {
        }
        public int NumberOfSubscribers
        {
            get
            {
                return m_numberOfSubscribers;
            }
            set
            {
                m_numberOfSubscribers = value;
            }
        }
    }
}
