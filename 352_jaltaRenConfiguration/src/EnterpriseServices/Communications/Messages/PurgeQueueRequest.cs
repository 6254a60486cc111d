using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A method call tells an activity what to do. We describe it here.
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="PurgeQueueRequest")]
	public class PurgeQueueRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		/// <summary>
		/// The default constructor uses an empty queue ID.
		/// </summary>
		private string m_queueID;
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PurgeQueueRequest() : this(string.Empty)
		{
		}
		/// <summary>
		/// The queue ID is stored as given.
		/// </summary>
		public PurgeQueueRequest(string queueID) : base()
		{
			m_queueID = queueID;
		}
        public string QueueID
        {
            get
            {
                return m_queueID;
            }
            set
            {
                m_queueID = value;
            }
        }
	}
}
