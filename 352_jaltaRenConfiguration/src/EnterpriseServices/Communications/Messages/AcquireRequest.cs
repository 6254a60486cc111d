using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A method call tells an activity what to do. We describe it here.
	/// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="AcquireRequest")]
	public class AcquireRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
        /// <summary>
        /// The default constructor sets an empty string, not null.
        /// </summary>
        private string m_queueID;
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AcquireRequest() : this(string.Empty)
		{
		}
        /// <summary>
        /// The queue ID is stored without any check.
        /// </summary>
        public AcquireRequest(string queueID) : base()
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
