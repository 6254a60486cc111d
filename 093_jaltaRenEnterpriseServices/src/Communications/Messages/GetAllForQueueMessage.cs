namespace jaltaRen.EnterpriseServices.Communications.Messages
{
	using System.Collections;
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

    /// <summary>
    /// A Get All For Queue Request Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetAllForQueueRequest") ]
	public class GetAllForQueueRequest : Request
	{
		/// <summary>
		/// The parameterless constructor sets the queue ID to an empty string rather than null.
		/// </summary>
		private string m_queueID;


        /// <summary>
        /// Initializes a new instance of the <see cref="GetAllForQueueRequest"/> class.
        /// </summary>
		public GetAllForQueueRequest() : this( string.Empty )
		{
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAllForQueueRequest"/> class.
        /// </summary>
        /// <param name="queueID">The queue ID.</param>
		public GetAllForQueueRequest( string queueID )
		{
			m_queueID = queueID;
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
    /// A Get All For Queue Response Message
    /// </summary>
	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName="GetAllForQueueResponse") ]
	public class GetAllForQueueResponse : Response
	{
		/// <summary>
		/// The parameterless constructor supplies an empty array, so a fresh response reports no
		/// work items instead of null; the other constructor stores whatever it is given, null
		/// included.
		/// </summary>
		private jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[] m_workItemDataCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetAllForQueueResponse"/> class.
        /// </summary>
		public GetAllForQueueResponse() : this( new jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[]{} )
		{
		}
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAllForQueueResponse"/> class.
        /// </summary>
        /// <param name="workItemDataCollection">The work item data collection.</param>
		public GetAllForQueueResponse( jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[] workItemDataCollection )
		{
			m_workItemDataCollection = workItemDataCollection;
        }

        /// <summary>
        /// Gets or sets the work item data collection.
        /// </summary>
        /// <value>The work item data collection.</value>
        public jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[] WorkItemDataCollection
		{
            get { return m_workItemDataCollection; }
            set { m_workItemDataCollection = value; }
		}
	}

}
