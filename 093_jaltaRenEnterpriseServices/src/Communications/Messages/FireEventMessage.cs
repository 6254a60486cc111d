namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

	/// <summary>
    /// A Fire Event Request Message
	/// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="FireEventRequest") ]
	public class FireEventRequest : Request
	{
		/// <summary>
		/// Event name and optional message payload; the name-only constructors leave the message
		/// null.
		/// </summary>
		private string m_eventName;

		private jaltaRen.EnterpriseServices.Communications.Types.Message m_message;

        private bool m_cancel;

        private bool m_servicesOnly;
        /// <summary>
        /// Throttling is disabled by default when created without arguments, but the single-name
        /// constructor passes false, and the name-plus-message constructor keeps the true default.
        /// </summary>
        private bool m_disableThrottle = true;


        /// <summary>
        /// Initializes a new instance of the <see cref="FireEventRequest"/> class.
        /// </summary>
		public FireEventRequest()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="FireEventRequest"/> class.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
		public FireEventRequest(string eventName):this(eventName,false)
		{
		}
		/// <summary>
		/// Sets only the name and throttle flag; Message stays null and Cancel and ServicesOnly
		/// stay false.
		/// </summary>
		public FireEventRequest(string eventName, bool disableThrottle)
        {
				m_eventName = eventName;
                m_disableThrottle = disableThrottle;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FireEventRequest"/> class.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="message">The message.</param>
		public FireEventRequest(string eventName, jaltaRen.EnterpriseServices.Communications.Types.Message message  )
		{
            m_eventName = eventName;
            m_message = message;
        }
        /// <summary>
        /// When is true, fire and forget is used
        /// </summary>
        public bool DisableThrottle
        {
            get { return m_disableThrottle; }
            set { m_disableThrottle = value; }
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
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
		public jaltaRen.EnterpriseServices.Communications.Types.Message Message
		{
			get { return m_message; }
			set { m_message = value;  }
		}

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FireEventRequest"/> is cancel.
        /// </summary>
        /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [services only].
        /// </summary>
        /// <value><c>true</c> if [services only]; otherwise, <c>false</c>.</value>
        public bool ServicesOnly
        {
            get { return m_servicesOnly; }
            set { m_servicesOnly = value; }
        }
	}

    /// <summary>
    /// A Fire Event Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="FireEventResponse") ]
	public class FireEventResponse : Response
	{
        /// <summary>
        /// Filled by the service with the subscriber count; it stays 0 when not set.
        /// </summary>
        private int m_numberOfSubscribers;

        /// <summary>
        /// Initializes a new instance of the <see cref="FireEventResponse"/> class.
        /// </summary>
		public FireEventResponse()
		{
        }

        /// <summary>
        /// Gets or sets the number of subscribers.
        /// </summary>
        /// <value>The number of subscribers.</value>
        public int NumberOfSubscribers
        {
            get { return m_numberOfSubscribers; }
            set { m_numberOfSubscribers = value; }
        }
    }
}
