namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

	/// <summary>
	/// A UnRegister Service Request Message
	/// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UnRegisterServiceRequest") ]
	public class UnRegisterServiceRequest : Request
	{
		private jaltaRen.EnterpriseServices.Communications.Types.EndPoint m_endPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnRegisterServiceRequest"/> class.
        /// </summary>
		public UnRegisterServiceRequest()
		{
            // Only this constructor sets the default, so removing it would make the flag false for
            // callers that never set it.
            UnregisterEvents = true; // Set to true by default for backwards compatibility.
        }

        /// <summary>
        /// Gets or sets the end point.
        /// </summary>
        /// <value>The end point.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.EndPoint EndPoint
        {
            get { return m_endPoint; }
            set { m_endPoint = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to unregister the end points events.
        /// </summary>
        /// <remarks>Default to true for backwards compatiblity.</remarks>
        /// <value><c>true</c> if unregister events; otherwise, <c>false</c>.</value>
        public bool UnregisterEvents { get; set; }
    }

	/// <summary>
	/// A UnRegister Service Response Message
	/// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UnRegisterServiceResponse") ]
	public class UnRegisterServiceResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="UnRegisterServiceResponse"/> class.
        /// </summary>
		public UnRegisterServiceResponse()
		{
        }
    }
}
