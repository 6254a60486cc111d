namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;
	using jaltaRen.EnterpriseServices.Communications.Types;
	using jaltaRen.EnterpriseServices.Communications;

    /// <summary>
    /// A Send Message Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SendMessageRequest") ]
	public class SendMessageRequest : Request
	{
        /// <summary>
        /// Recipients are an array and the sender is a single endpoint; both are null unless set.
        /// </summary>
        private jaltaRen.EnterpriseServices.Communications.Types.EndPoint[] m_to;
		private jaltaRen.EnterpriseServices.Communications.Types.EndPoint m_from;
        /// <summary>
        /// Every new request carries this default action URI; callers override it only for other
        /// actions.
        /// </summary>
        private string m_action = "http://www.jaltaren.com/es/2005/07/communications/MessageAction";
		private jaltaRen.EnterpriseServices.Communications.Types.Message m_message;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendMessageRequest"/> class.
        /// </summary>
        public SendMessageRequest()
        {
        }
        /// <summary>
        /// Gets or sets to.
        /// </summary>
        /// <value>To.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint[] To
        {
            get { return m_to; }
            set { m_to = value; }
        }

        /// <summary>
        /// Gets or sets from.
        /// </summary>
        /// <value>From.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint From
        {
            get { return m_from; }
            set { m_from = value; }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.Message Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }

    /// <summary>
    /// A Send Message Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SendMessageResponse") ]
	public class SendMessageResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SendMessageResponse"/> class.
        /// </summary>
		public SendMessageResponse()
		{
        }
    }
}
