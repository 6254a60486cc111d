namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Ping Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="PingRequest") ]
	public class PingRequest : Request
	{
        /// <summary>
        /// Endpoint to probe; null unless set.
        /// </summary>
        private jaltaRen.EnterpriseServices.Communications.Types.EndPoint m_destination;

        /// <summary>
        /// Initializes a new instance of the <see cref="PingRequest"/> class.
        /// </summary>
		public PingRequest()
		{
        }


        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        /// <value>The destination.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint Destination
        {
            get { return m_destination; }
            set { m_destination = value; }
        }
    }

    /// <summary>
    /// A Ping Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="PingResponse") ]
	public class PingResponse : Response
	{
        /// <summary>
        /// False by default, so a response that is never filled reads as not listening.
        /// </summary>
        private bool m_isListening;

        /// <summary>
        /// Initializes a new instance of the <see cref="PingResponse"/> class.
        /// </summary>
		public PingResponse()
		{
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is listening.
        /// </summary>
        /// <value><c>true</c> if this instance is listening; otherwise, <c>false</c>.</value>
        public bool IsListening
        {
            get { return m_isListening; }
            set { m_isListening = value; }
        }
	}
}
