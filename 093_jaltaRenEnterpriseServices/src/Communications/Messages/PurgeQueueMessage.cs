namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Collections;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Purge Queue Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="PurgeQueueRequest") ]
	public class PurgeQueueRequest : Request
	{
		/// <summary>
		/// Defaults to an empty string when created without an ID.
		/// </summary>
		private string m_queueID;

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeQueueRequest"/> class.
        /// </summary>
		public PurgeQueueRequest() : this( string.Empty )
		{
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeQueueRequest"/> class.
        /// </summary>
        /// <param name="queueID">The queue ID.</param>
		public PurgeQueueRequest( string queueID )
		{
			this.m_queueID = queueID;
        }

        /// <summary>
        /// Gets or sets the queue ID.
        /// </summary>
        /// <value>The queue ID.</value>
        public string QueueID
        {
            get { return m_queueID; }
            set { m_queueID = value; }
        }
    }

    /// <summary>
    /// A Purge Queue Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="PurgeQueueResponse") ]
	public class PurgeQueueResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeQueueResponse"/> class.
        /// </summary>
		public PurgeQueueResponse()
		{
        }
	}
}
