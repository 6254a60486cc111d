namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
    using jaltaRen.EnterpriseServices.Communications.Types;
    using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Subscribe Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SubscribeRequest") ]
	public class SubscribeRequest : Request
	{
		private string m_eventName;
		private jaltaRen.EnterpriseServices.Communications.Types.EndPoint m_endTo;
        /// <summary>
        /// Starts as an empty string rather than null, so a request built with the parameterless
        /// constructor still carries a non-null filter.
        /// </summary>
        private string m_filterExpression = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribeRequest"/> class.
        /// </summary>
		public SubscribeRequest()
		{
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribeRequest"/> class.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="endTo">The end to.</param>
		public SubscribeRequest(string eventName, jaltaRen.EnterpriseServices.Communications.Types.EndPoint endTo):this(eventName, endTo, string.Empty)
		{
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribeRequest"/> class.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="endTo">The end to.</param>
        /// <param name="filterExpression">The filter expression.</param>
        public SubscribeRequest(string eventName, jaltaRen.EnterpriseServices.Communications.Types.EndPoint endTo, string filterExpression)
        {
            this.m_eventName = eventName;
            this.m_endTo = endTo;
            // The filter is set through the property, and the constructor passes a caller's null
            // through unchanged.
            FilterExpression = filterExpression;
        }

        /// <summary>
        /// Gets or sets the end to.
        /// </summary>
        /// <value>The end to.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint EndTo
        {
            get { return m_endTo; }
            set { m_endTo = value; }
        }

        /// <summary>
        /// Gets or sets the name of the event.
        /// </summary>
        /// <value>The name of the event.</value>
        public string EventName
        {
            get { return m_eventName; }
            set { m_eventName = value; }
        }

        /// <summary>
        /// Gets or sets the filter expression.
        /// </summary>
        /// <value>The filter expression.</value>
        public string FilterExpression
        {
            get { return m_filterExpression; }
            set { m_filterExpression = value; }
        }
	}

    /// <summary>
    /// A Subscribe Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="SubscribeResponse") ]
    public class SubscribeResponse : Response
    {
        /// <summary>
        /// The service returns the ID to use later with renew and unsubscribe, together with the
        /// expiry time.
        /// </summary>
        private string m_subscriptionID;
        private System.DateTime m_expires;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribeResponse"/> class.
        /// </summary>
        public SubscribeResponse()
        {
        }

        /// <summary>
        /// Gets or sets the subscription ID.
        /// </summary>
        /// <value>The subscription ID.</value>
        public string SubscriptionID
        {
            get { return m_subscriptionID; }
            set { m_subscriptionID = value; }
        }

        /// <summary>
        /// Gets or sets the expires.
        /// </summary>
        /// <value>The expires.</value>
        public System.DateTime Expires
        {
            get { return m_expires; }
            set { m_expires = value; }
        }
    }
}
