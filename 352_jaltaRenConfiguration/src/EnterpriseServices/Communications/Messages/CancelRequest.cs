using System;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A method call tells an activity what to do. We describe it here.
	/// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="CancelRequest")]
	public class CancelRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
        /// <summary>
        /// The default constructor uses Guid.Empty.
        /// </summary>
        private Guid m_identifier;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CancelRequest() : this(Guid.Empty)
		{
		}
        /// <summary>
        /// The identifier is stored without any check.
        /// </summary>
        public CancelRequest(Guid identifier) : base()
        {
            m_identifier = identifier;
        }
        public Guid Identifier
        {
            get
            {
                return m_identifier;
            }
            set
            {
                m_identifier = value;
            }
        }
	}
}
