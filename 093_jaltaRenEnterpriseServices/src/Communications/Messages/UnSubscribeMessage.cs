namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A UnSubscribe Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UnSubscribeRequest") ]
	public class UnSubscribeRequest : Request
	{
		/// <summary>
		/// Null unless set.
		/// </summary>
		private string m_subscriptionID;
		/// <summary>
		/// Initializes a new instance of the <see cref="UnSubscribeRequest"/> class.
		/// </summary>
		public UnSubscribeRequest()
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
	}

    /// <summary>
    /// A UnSubscribe Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UnSubscribeResponse") ]
	public class UnSubscribeResponse : Response
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UnSubscribeResponse"/> class.
		/// </summary>
		public UnSubscribeResponse()
		{
        }
    }
}
