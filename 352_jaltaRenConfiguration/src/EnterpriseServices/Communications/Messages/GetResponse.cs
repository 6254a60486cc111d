/*
 * Returns a single work item record from a get call. The parameterless constructor leaves
 * WorkItemData null, so a response with nothing assigned carries no record.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A return value from a method call. 
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="GetResponse")]
	public class GetResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
        /// <summary>
        /// Null until the property is set.
        /// </summary>
        private WorkItemData m_workItemData;

		public GetResponse() : base ()
		{
		}
        public WorkItemData WorkItemData
        {
            get
            {
                return m_workItemData;
            }
            set
            {
                m_workItemData = value;
            }
        }
	}
}
