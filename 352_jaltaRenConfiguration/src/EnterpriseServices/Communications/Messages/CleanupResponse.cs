/*
 * Reports the identifiers of work items removed by a cleanup call. The parameterless constructor
 * supplies an empty array rather than null, so a default response reads as zero deleted items.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A return value from a method call. 
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="CleanupResponse")]
	public class CleanupResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
        private Guid[] m_deletedItemIdentifiers;
		public CleanupResponse() : this(new Guid[] {})
		{
		}
        /// <summary>
        /// Has no explicit base() call, but C# still runs the parameterless Response constructor.
        /// The caller's array reference is stored as given.
        /// </summary>
        public CleanupResponse(Guid[] deletedItemIdentifiers)
        {
            m_deletedItemIdentifiers = deletedItemIdentifiers;
        }
        public Guid[] DeletedItemIdentifiers
        {
            get
            {
                return m_deletedItemIdentifiers;
            }
            set
            {
                m_deletedItemIdentifiers = value;
            }
        }
	}
}
