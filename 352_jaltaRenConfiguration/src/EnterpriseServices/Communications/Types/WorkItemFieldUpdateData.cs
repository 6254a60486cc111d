
namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    /// <summary>
    /// The fields that can be updated in the work item record.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Types, TypeName="WorkItemFieldUpdateData")]
    public class WorkItemFieldUpdateData
    {
        /// <summary>
        /// NewData is untyped, and its meaning depends on FieldToUpdate.
        /// </summary>
        private Types.UpdateFields m_field;
        private object m_newData;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public WorkItemFieldUpdateData() : this(Types.UpdateFields.CustomStatus, 0)
        {
        }

        /// <summary>
        /// Constructor taking update field and data as a param.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="newData"></param>
        public WorkItemFieldUpdateData(Types.UpdateFields field, object newData)
        {
            // Both values are stored as given. Nothing checks that the data type suits the field.
            m_field = field;
            m_newData = newData;
        }

        /// <summary>
        /// The field to be updated.
        /// </summary>
        public Types.UpdateFields FieldToUpdate
        {
            get
            {
                return m_field;
            }
            set
            {
                m_field = value;
            }
        }

        /// <summary>
        /// The data to be updated in the field.
        /// </summary>
        public object NewData
        {
            get
            {
                return m_newData;
            }
            set
            {
                m_newData = value;
            }
        }
    }
}
