namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Release Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="ReleaseRequest") ]
	public class ReleaseRequest : Request
	{
		/// <summary>
		/// Defaults to Guid.Empty when created without an identifier.
		/// </summary>
		private System.Guid m_identifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseRequest"/> class.
        /// </summary>
		public ReleaseRequest() : this( System.Guid.Empty )
		{
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseRequest"/> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
		public ReleaseRequest( System.Guid identifier )
		{
			this.m_identifier = identifier;
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public System.Guid Identifier
        {
            get { return m_identifier; }
            set { m_identifier = value; }
        }
    }

    /// <summary>
    /// A Release Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="ReleaseResponse") ]
	public class ReleaseResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="ReleaseResponse"/> class.
        /// </summary>
		public ReleaseResponse()
		{
        }
	}
}
