/*
 * Request carrying an array of WorkItemFieldUpdateData entries for the item named by a Guid
 * identifier; XmlType fixes its serialized type name and namespace.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "UpdateRequest")]
    public class UpdateRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region Cstor
        /// <summary>
        /// Defaults to Guid.Empty and a zero-length array, so UpdateData is not null on a new
        /// request. The two-argument constructor stores its arguments unchanged, including null.
        /// </summary>
        public UpdateRequest()
            : this(Guid.Empty, new WorkItemFieldUpdateData[] { })
        {
        }

        public UpdateRequest(Guid identifier, WorkItemFieldUpdateData[] updateData)
            : base()
        {
            m_identifier = identifier;
            m_updateData = updateData;
        }
        #endregion

        #region Data Members
        private Guid m_identifier;
        private WorkItemFieldUpdateData[] m_updateData;
        #endregion

        #region Properties
        public Guid Identifier
        {
            get { return m_identifier; }
            set { m_identifier = value; }
        }

        public WorkItemFieldUpdateData[] UpdateData
        {
            get { return m_updateData; }
            set { m_updateData = value; }
        }
        #endregion
    }
}
