/*
 * Describes a request to send a message to the services chosen by a filter, naming the sending
 * endpoint and an action string. All members are plain properties with no validation. Only the
 * action has a preset value, taken from MessagingConsts.MessageAction; the filter, sender and
 * message start null until assigned.
 */
using System;
using System.Xml.Serialization;
using Types = jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A method call tells an activity what to do. We describe it here.
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="BroadcastMessageRequest")]
    public class BroadcastMessageRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Null unless set after construction, because the default constructor assigns nothing.
        /// </summary>
        private Types.ServiceFilter m_filter;
        private Types.EndPoint m_from;
        /// <summary>
        /// Preset from MessagingConsts.MessageAction, so callers that never set Action still send
        /// that value. Assigning null or another string through the property replaces it.
        /// </summary>
        private string m_action = MessagingConsts.MessageAction;
        private Types.Message m_message;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BroadcastMessageRequest() : base()
        {
        }
        
        public Types.ServiceFilter Filter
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
        public Types.EndPoint From
        {
            get
            {
                return m_from;
            }
            set
            {
                m_from = value;
            }
        }
        public string Action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }
        public Types.Message Message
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
    }
}
