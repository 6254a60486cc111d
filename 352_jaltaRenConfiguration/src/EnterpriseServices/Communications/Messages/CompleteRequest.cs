/*
 * Describes a request to mark a work item complete, naming it by Guid and carrying an array of
 * field updates for its record. The default constructor chains to the two-argument one with
 * Guid.Empty and an empty array, so UpdateData is non-null unless a caller sets it to null.
 */
using System;
using System.Xml.Serialization;
using Types = jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A method call tells an activity what to do. We describe it here.
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="CompleteRequest")]
    public class CompleteRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private Guid m_identifier;
        /// <summary>
        /// Each element pairs an UpdateFields value with an untyped object, and an empty array
        /// means no fields change.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[] m_updateData;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CompleteRequest() : this(Guid.Empty, new jaltaRen.Configuration.EnterpriseServices.Communications.Types.WorkItemFieldUpdateData[]{})
        {
        }
        /// <summary>
        /// Stores both arguments without checks.
        /// </summary>
        public CompleteRequest(Guid identifier, Types.WorkItemFieldUpdateData[] updateData) : base()
        {
            m_identifier = identifier;
            m_updateData = updateData;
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
        public Types.WorkItemFieldUpdateData[] UpdateData
        {
            get
            {
                return m_updateData;
            }
            set
            {
                m_updateData = value;
            }
        }
    }
}
