namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;


    /// <summary>
    /// A Get Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetRequest") ]
	public class GetRequest : Request
	{
		/// <summary>
		/// The parameterless constructor uses Guid.Empty, so an unset request is still serializable
		/// but names no work item.
		/// </summary>
		private System.Guid m_identifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRequest"/> class.
        /// </summary>
		public GetRequest() : this( System.Guid.Empty )
		{
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetRequest"/> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
		public GetRequest( System.Guid identifier )
		{
			m_identifier = identifier;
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
    /// A Get Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetResponse") ]
	public class GetResponse : Response
	{
		/// <summary>
		/// Null until the service sets it, for example when no item matches the identifier.
		/// </summary>
		private jaltaRen.EnterpriseServices.Communications.Types.WorkItemData m_workItemData;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetResponse"/> class.
        /// </summary>
		public GetResponse()
		{
		}

        /// <summary>
        /// Gets or sets the work item data.
        /// </summary>
        /// <value>The work item data.</value>
		public jaltaRen.EnterpriseServices.Communications.Types.WorkItemData WorkItemData
		{
            get { return m_workItemData; }
            set { m_workItemData = value; }
        }
    }
}
