/*
 * Describes a request to raise a named event, optionally with a message, plus flags for cancel,
 * services-only delivery and throttling. The value of DisableThrottle depends on which constructor
 * runs. The field initializer, the parameterless constructor and the message-taking constructor
 * leave it true, while the name-only constructor passes false through the two-argument form.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A method call tells an activity what to do. We describe it here.
    /// </summary>
    [XmlTypeAttribute(Namespace = jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName = "FireEventRequest")]
    public class FireEventRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private string m_eventName;
        private Message m_message;
        /// <summary>
        /// A bool field, so it defaults to false, and no constructor sets it.
        /// </summary>
        private bool m_cancel;
        private bool m_servicesOnly = false;
        /// <summary>
        /// Starts true, and only the constructor taking a bool changes it at construction. For
        /// example, new FireEventRequest("x") gives false, while new FireEventRequest("x", msg)
        /// gives true.
        /// </summary>
        private bool m_disableThrottle = true;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FireEventRequest() : base()
        {
        }
        public FireEventRequest(string eventName) : this(eventName, false)
        {
        }
        public FireEventRequest(string eventName, bool disableThrottle)
            : base()
        {
            m_eventName = eventName;
            m_disableThrottle = disableThrottle;
        }
        /// <summary>
        /// Leaves Cancel and ServicesOnly false and DisableThrottle at its initializer value of
        /// true.
        /// </summary>
        public FireEventRequest(string eventName, Message message) : base()
        {
            m_eventName = eventName;
            m_message = message;
        }
        public bool DisableThrottle
        {
            get
            {
                return m_disableThrottle;
            }
            set
            {
                m_disableThrottle = value;
            }
        }
        public string EventName
        {
            get
            {
                return m_eventName;
            }
            set
            {
                m_eventName = value;
            }
        }
        public Message Message
        {
            get
            {
                return m_message;
            }
            set
            {
                m_message = value;
            }
        }
        public bool Cancel
        {
            get
            {
                return m_cancel;
            }
            set
            {
                m_cancel = value;
            }
        }
        public bool ServicesOnly
        {
            get
            {
                return m_servicesOnly;
            }
            set
            {
                m_servicesOnly = value;
            }
        }
    }
}
