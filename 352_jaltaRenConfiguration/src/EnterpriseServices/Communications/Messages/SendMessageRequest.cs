/*
 * Request message carrying a Message from one EndPoint to an array of recipient EndPoints,
 * together with an action string. The XmlType attribute fixes the type name and namespace that
 * XmlSerializer uses.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [System.Xml.Serialization.XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SendMessageRequest")]
    public class SendMessageRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Private Fields\
        private EndPoint[] m_to;
        private EndPoint m_from;
        /// <summary>
        /// Action defaults to the messaging action URI, so it needs setting only when a different
        /// action is wanted.
        /// </summary>
        private string m_action = "http://www.jaltaren.com/es/2005/07/communications/MessageAction";
        private Message m_message;
        #endregion

        #region Cstor
        public SendMessageRequest()
            : base()
        {
        }
        #endregion

        #region Properties
        public EndPoint[] To
        {
            get { return m_to; }
            set { m_to = value; }
        }

        public EndPoint From
        {
            get { return m_from; }
            set { m_from = value; }
        }

        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public Message Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
        #endregion
    }
}
