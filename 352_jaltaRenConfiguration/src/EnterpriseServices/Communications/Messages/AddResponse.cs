/*
 * Returns the identifier assigned to a newly added work item. The parameterless constructor gives
 * Guid.Empty, so a default instance looks the same as one whose identifier was never filled in.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="AddResponse")]
    public class AddResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Guid.Empty until the constructor or the property sets it.
        /// </summary>
        private Guid m_identifier;
        public AddResponse() : this(Guid.Empty)
        {
        }
        public AddResponse(Guid identifier) : base()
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
