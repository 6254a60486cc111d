namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Register Service Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="RegisterServiceRequest") ]
	public class RegisterServiceRequest : Request
	{
		/// <summary>
		/// The endpoint stays null when the parameterless constructor, which serialization uses, is
		/// called.
		/// </summary>
		private jaltaRen.EnterpriseServices.Communications.Types.EndPoint m_endPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServiceRequest"/> class.
        /// </summary>
		public RegisterServiceRequest()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServiceRequest"/> class.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
		public RegisterServiceRequest(jaltaRen.EnterpriseServices.Communications.Types.EndPoint endPoint )
		{
            this.m_endPoint = endPoint;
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
    }

    /// <summary>
    /// A Register Service Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="RegisterServiceResponse") ]
	public class RegisterServiceResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServiceResponse"/> class.
        /// </summary>
		public RegisterServiceResponse()
		{
        }
    }
}
