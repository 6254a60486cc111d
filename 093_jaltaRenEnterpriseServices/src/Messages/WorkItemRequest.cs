/*
 * Defines a Request message for work items that adds one free-text Tag and is serialized under the
 * enterprise services messages XML namespace; the tag is null until set.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
	#region usings

	using System.Xml.Serialization;

	#endregion

	[XmlType(Namespace = NamespaceConsts.ESMESSAGES, TypeName = "workItemRequest")]
	public class WorkItemRequest : Request
	{
		#region members

		private string m_tag;

		#endregion

		#region constructors

		public WorkItemRequest()
		{

		}

		#endregion

		#region properties

		public string Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
			}
		}

		#endregion
	}
}
