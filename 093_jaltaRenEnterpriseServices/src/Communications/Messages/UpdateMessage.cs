namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// An Update Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UpdateRequest") ]
	public class UpdateRequest : Request
	{
        /// <summary>
        /// The parameterless constructor gives Guid.Empty and an empty update array, so UpdateData
        /// is never null unless it is set explicitly.
        /// </summary>
        private System.Guid m_identifier;
		private jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] m_updateData;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateRequest"/> class.
        /// </summary>
		public UpdateRequest()
            : this(Guid.Empty, new jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] { })
		{}

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateRequest"/> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="updateData">The update data.</param>
		public UpdateRequest(System.Guid identifier, jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] updateData)
		{
            this.m_identifier =identifier;
            this.m_updateData = updateData;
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

        /// <summary>
        /// Gets or sets the update data.
        /// </summary>
        /// <value>The update data.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] UpdateData
        {
            get { return m_updateData; }
            set { m_updateData = value; }
        }
    }

    /// <summary>
    /// An Update Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="UpdateResponse") ]
	public class UpdateResponse : Response
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateResponse"/> class.
        /// </summary>
		public UpdateResponse()
		{
        }
	}

}
