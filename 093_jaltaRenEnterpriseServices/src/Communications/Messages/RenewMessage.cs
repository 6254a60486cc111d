namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
	using jaltaRen.Configuration.EnterpriseServices.Messages;

    /// <summary>
    /// A Renew Request Message
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "RenewRequest")]
    public class RenewRequest : Request
    {
        /// <summary>
        /// Identifies the subscription to extend; EndTo names the receiving endpoint. Both are null
        /// unless set.
        /// </summary>
        private string m_subscriptionID;
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint m_endTo;
        /// <summary>
        /// Initializes a new instance of the <see cref="RenewRequest"/> class.
        /// </summary>
        public RenewRequest()
        {
        }
        /// <summary>
        /// Gets or sets the subscription ID.
        /// </summary>
        /// <value>The subscription ID.</value>
		public string SubscriptionID
		{
			get {return m_subscriptionID;}
			set {m_subscriptionID = value;}
		}
        /// <summary>
        /// Gets or sets the end to.
        /// </summary>
        /// <value>The end to.</value>
        public jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint EndTo
        {
            get{ return m_endTo;}
            set{m_endTo = value;}
        }
    }

    /// <summary>
    /// A Renew Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="RenewResponse") ]
	public class RenewResponse : Response
    {
        /// <summary>
        /// Left at DateTime.MinValue when the service does not set it.
        /// </summary>
        private System.DateTime m_expires;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenewResponse"/> class.
        /// </summary>
        public RenewResponse()
        {
        }

        /// <summary>
        /// Gets or sets the expires.
        /// </summary>
        /// <value>The expires.</value>
		public System.DateTime Expires
		{
			get {return m_expires;}
			set {m_expires = value;}
		}
    }

}
