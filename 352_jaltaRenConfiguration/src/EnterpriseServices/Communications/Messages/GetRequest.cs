using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A method call tells an activity what to do. We describe it here.
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="GetRequest")]
	public class GetRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
        /// <summary>
        /// The default constructor uses Guid.Empty.
        /// </summary>
        private Guid m_identifier;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public GetRequest() : this(Guid.Empty)
		{
		}
        /// <summary>
        /// The identifier is stored as given.
        /// </summary>
        public GetRequest(Guid identifier) : base()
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
