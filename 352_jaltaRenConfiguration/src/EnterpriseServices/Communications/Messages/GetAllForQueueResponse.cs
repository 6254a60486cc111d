/*
 * Returns every work item record for a queue as an array. The default constructor passes an empty
 * array, so a fresh response reports zero items instead of null.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A return value from a method call. 
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="GetAllForQueueResponse")]
	public class GetAllForQueueResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
        private WorkItemData[] m_workItemDataCollection;
        public GetAllForQueueResponse() : this(new WorkItemData[] {})
		{
		}
        /// <summary>
        /// Keeps the caller's array reference as given, and the base constructor runs implicitly.
        /// </summary>
        public GetAllForQueueResponse(WorkItemData[] workItemDataCollection)
        {
            m_workItemDataCollection = workItemDataCollection;
        }
		public WorkItemData[] WorkItemDataCollection
		{
			get
			{
				return m_workItemDataCollection;
			} 
			set
			{
				m_workItemDataCollection = value;
			}
		}
	}
}
